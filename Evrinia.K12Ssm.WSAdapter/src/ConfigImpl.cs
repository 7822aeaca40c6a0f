/*
 * Adapts one user's settings to ConfigBaseImpl by binding a fixed user id to every IConfigProvider
 * call. Loads, writes and clears go straight to the provider. Count, section listing and
 * TryGetString each fetch the whole list and filter it locally, so each of them costs one full
 * fetch.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.K12Ssm.WSAdapter
{
    /// <summary>
    /// 某用户的设置，转给 IConfigProvider。客户端的提供者只能列出用户的全部设置，按节列出、计数与读取在本地做。
    /// </summary>
    class ConfigImpl : ConfigBaseImpl
    {
        private readonly IConfigProvider Provider;
        private readonly string UserId;

        public ConfigImpl(IConfigProvider provider, string userId)
        {
            Provider = provider;
            UserId = userId;
        }

        public override int GetConfigItemsCount() { return ListConfigItems().Count; }

        public override IList<ConfigItem> ListConfigItems() { return Provider.ListConfigItems(UserId); }

        public override IList<ConfigItem> ListConfigItemsBySection(string section)
        {
            // Copying into a List<ConfigItem> provides FindAll, which IList lacks. The section
            // comparison is ordinal and case-sensitive.
            return new List<ConfigItem>(ListConfigItems()).FindAll(x => x.Section == section);
        }

        public override KeyText<bool> ClearConfigItems() { return Provider.ClearConfigItems(UserId); }

        public override KeyText<bool> ClearConfigItemsBySection(string section) { return Provider.ClearConfigItemsBySection(UserId, section); }

        public override string LoadString(string section, string key, string defValue, string remark = null)
        {
            return Provider.LoadString(UserId, section, key, defValue, remark);
        }

        public override bool SetString(string section, string key, string value, string remark = null)
        {
            return Provider.WriteString(UserId, section, key, value, remark);
        }

        public override string TryGetString(string section, string key, string defValue = null)
        {
            // Unlike LoadString, which hands defValue to the provider, a miss here returns
            // defValue locally. An item found with a null Value still returns null, not the
            // default.
            var ci = new List<ConfigItem>(ListConfigItems()).Find(x => x.Section == section && x.Key == key);
            return ci == null ? defValue : ci.Value;
        }
    }
}
