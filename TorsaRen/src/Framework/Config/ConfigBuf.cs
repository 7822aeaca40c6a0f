/*
 * Keeps a list of ConfigItem objects that all lookups share, matching entries on exact,
 * case-sensitive section and key. A read that misses the list is handled in two ways: LoadString
 * falls through to the inner store and caches the answer, while TryGetString consults only the
 * list.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Config
{
    /// <summary>
    /// 设置的缓存：第一次读取时把内层设置全部取来，之后只读缓存；写入与清除先交给内层，成功后再改缓存
    /// </summary>
    public class ConfigBuf : ConfigBaseImpl, IConfigBuf
    {
        public ConfigBuf(IConfig config)
        {
            Config = config;
        }

        IConfig Config { get; set; }

        List<ConfigItem> items;

        List<ConfigItem> Items
        {
            get
            {
                // The first member to touch Items, even a count or a clear, pulls every item from
                // the inner store.
                if (items == null) items = new List<ConfigItem>(Config.ListConfigItems());
                return items;
            }
        }

        /// <summary>
        /// Replaces the list with a copy of the given items without contacting the inner store, so
        /// later reads see only those items.
        /// </summary>
        public void LoadItems(IList<ConfigItem> items)
        {
            this.items = new List<ConfigItem>(items);
        }

        ConfigItem Find(string section, string key)
        {
            // When a section and key pair appears more than once, the first match wins.
            return Items.Find(x => x.Section == section && x.Key == key);
        }

        public override int GetConfigItemsCount()
        {
            return Items.Count;
        }

        public override IList<ConfigItem> ListConfigItems()
        {
            // The list is new, but the ConfigItem objects are the cached ones, so changing an
            // item's Value changes what later reads return.
            return new List<ConfigItem>(Items);
        }

        public override IList<ConfigItem> ListConfigItemsBySection(string section)
        {
            return Items.FindAll(x => x.Section == section);
        }

        public override KeyText<bool> ClearConfigItems()
        {
            var result = Config.ClearConfigItems();
            // A null result counts as failure and leaves the list unchanged.
            if (result != null && result.Key) Items.Clear();
            return result;
        }

        public override KeyText<bool> ClearConfigItemsBySection(string section)
        {
            var result = Config.ClearConfigItemsBySection(section);
            if (result != null && result.Key) Items.RemoveAll(x => x.Section == section);
            return result;
        }

        public override string LoadString(string section, string key, string defValue, string remark = null)
        {
            var ci = Find(section, key);
            if (ci != null) return ci.Value;
            string value = Config.LoadString(section, key, defValue, remark);
            // The inner LoadString stores the default for a missing key, so caching its answer
            // keeps the list in step with the store.
            Items.Add(new ConfigItem { Section = section, Key = key, Value = value, Remark = remark });
            return value;
        }

        public override bool SetString(string section, string key, string value, string remark = null)
        {
            if (!Config.SetString(section, key, value, remark)) return false;
            var ci = Find(section, key);
            if (ci == null) Items.Add(new ConfigItem { Section = section, Key = key, Value = value, Remark = remark });
            else ci.Value = value;
            return true;
        }

        public override string TryGetString(string section, string key, string defValue = null)
        {
            var ci = Find(section, key);
            return ci == null ? defValue : ci.Value;
        }
    }
}
