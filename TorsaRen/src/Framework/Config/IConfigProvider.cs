/*
 * Declares configuration storage for each user, keyed by section and key. It covers reading and
 * writing single strings, counting and listing items, clearing all of a user's items or one
 * section, and copying one user's items to another user.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Config
{
    public interface IConfigProvider
    {
        IConfig GetConfig(string userId);
        string ReadString(String userId, string section, string key, string defValue);
        /// <summary>
        /// Unlike ReadString, this also takes a remark.
        /// </summary>
        string LoadString(String userId, string section, string key, string defValue, string remark);
        bool WriteString(String userId, string section, string key, string value, string remark);

        int GetConfigItemsCount(String userId);
        IList<ConfigItem> ListConfigItems(String userId);
        IList<ConfigItem> ListConfigItemsBySection(String userId, string section);

        /// <summary>
        /// Clearing reports a KeyText&lt;bool&gt;, while WriteString and CloneConfigItems return a
        /// plain bool.
        /// </summary>
        KeyText<bool> ClearConfigItems(String userId);
        KeyText<bool> ClearConfigItemsBySection(String userId, string section);

        bool CloneConfigItems(String sourceUserId, String targetUserId);
    }
}
