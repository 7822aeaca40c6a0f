/*
 * Defines the section-and-key settings contract and a base class that builds the helper members on
 * top of the abstract ones. An implementation such as ConfigBuf therefore writes only the storage
 * members. Every value is kept as a string, and booleans are stored in their text form.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Config
{
    /// <summary>
    /// 一条设置：节、键、值与备注
    /// </summary>
    [Serializable]
    public class ConfigItem
    {
        public string Section { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 按节与键保存的设置
    /// </summary>
    public interface IConfig
    {
        string ReadString(string section, string key, string defValue);
        bool WriteString(string section, string key, string value, string remark);
        /// <summary>
        /// 键不存在时以缺省值保存并返回它
        /// </summary>
        string LoadString(string section, string key, string defValue, string remark = null);
        bool SetString(string section, string key, string value, string remark = null);
        /// <summary>
        /// 键不存在时返回缺省值，从不写入
        /// </summary>
        string TryGetString(string section, string key, string defValue = null);
        bool TryGetBoolean(string section, string key, bool defValue);
        bool SetBoolean(string section, string key, bool value);

        int GetConfigItemsCount();
        IList<ConfigItem> ListConfigItems();
        IList<ConfigItem> ListConfigItemsBySection(string section);
        /// <summary>
        /// Key tells whether the clear succeeded, and Text carries a message.
        /// </summary>
        KeyText<bool> ClearConfigItems();
        KeyText<bool> ClearConfigItemsBySection(string section);
    }

    /// <summary>
    /// 在 8 个抽象成员之上实现读写字符串与布尔值
    /// </summary>
    public abstract class ConfigBaseImpl : IConfig
    {
        public abstract int GetConfigItemsCount();
        public abstract IList<ConfigItem> ListConfigItems();
        public abstract IList<ConfigItem> ListConfigItemsBySection(string section);
        public abstract KeyText<bool> ClearConfigItems();
        public abstract KeyText<bool> ClearConfigItemsBySection(string section);
        public abstract string LoadString(string section, string key, string defValue, string remark = null);
        public abstract bool SetString(string section, string key, string value, string remark = null);
        public abstract string TryGetString(string section, string key, string defValue = null);

        public string ReadString(string section, string key, string defValue)
        {
            // The extra ?? also turns a stored null into defValue, so ReadString returns null only
            // when defValue is null.
            return TryGetString(section, key, defValue) ?? defValue;
        }

        public bool WriteString(string section, string key, string value, string remark)
        {
            return SetString(section, key, value, remark);
        }

        public bool TryGetBoolean(string section, string key, bool defValue)
        {
            bool value;
            // bool.TryParse accepts "True" or "false" in any case, with surrounding spaces. A
            // missing key passes null, which fails to parse and returns defValue, as does any
            // other text such as "1".
            return bool.TryParse(TryGetString(section, key, null), out value) ? value : defValue;
        }

        public bool SetBoolean(string section, string key, bool value)
        {
            // Saves the bool.ToString text, "True" or "False", with no remark; TryGetBoolean reads
            // it back.
            return SetString(section, key, value.ToString());
        }
    }
}
