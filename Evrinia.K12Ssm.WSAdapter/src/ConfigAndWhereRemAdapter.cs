/*
 * Client-side adapter that serves both the configuration and the saved-criteria provider contracts
 * by forwarding calls to the remote ConfigAndWhereRemSvc web service. It uses an IWSModelConverter
 * to turn the service's proxy types into framework types and back. GetConfig and GetWhereRem
 * return ConfigImpl and WhereRemImpl objects built from this adapter and a user id. Every remote
 * call goes through GetSvc, which creates one proxy on first use and lets the owning module apply
 * its URI and cookies to it. Members the client cannot serve throw an Exception carrying the
 * OnlyServerInfo message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef;
using ConfigItem = TorsaRen.Framework.Config.ConfigItem;
using WhereRemItem = TorsaRen.Framework.Criterion.WhereRemItem;
using EnWhereRemItem = TorsaRen.Framework.Criterion.EnWhereRemItem;


namespace Evrinia.K12Ssm.WSAdapter 
{
    class ConfigAndWhereRemAdapter : IConfigProvider, IWhereRemProvider
    {
        /// <summary>
        /// Message for operations that only the server side can perform; each such member here
        /// throws a plain Exception with it.
        /// </summary>
        internal const string OnlyServerInfo = "此方法仅用于服务端";

        private WSAdapterImpl ThisModule { get; set; }
        private ConfigAndWhereRemSvc _Svc;
        private IWSModelConverter LocalRemote { get; set; }
        
        internal ConfigAndWhereRemAdapter(WSAdapterImpl thisModule)
        {
            ThisModule = thisModule;
            LocalRemote = new WSModelConverterImpl();
        }

        /// <summary>
        /// Creates the proxy on first call and caches it, so SetUriAndCookies runs once and later
        /// calls reuse the same endpoint and cookie settings.
        /// </summary>
        private ConfigAndWhereRemSvc GetSvc()
        {
            if (_Svc == null)
            {
                _Svc = new ConfigAndWhereRemSvc();
                ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }        

        #region IConfigProvider 成员

        public IConfig GetConfig(string userId)
        {
            return new ConfigImpl(this,userId);
        }

        #endregion

        #region IWhereRemProvider 成员

        public IWhereRem GetWhereRem(string userId)
        {
            return new WhereRemImpl(this,userId);
        }

        #endregion

        #region IConfigProvider 成员

        public IList<ConfigItem> ListConfigItems(string userId)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            ConfigAndWhereRemRef.ConfigItem[] value = svc.ListConfigItems(userId);
            // Converts the proxy array element by element into framework ConfigItem objects.
            var result = LocalRemote.ToList<ConfigAndWhereRemRef.ConfigItem, ConfigItem>(value);
            return result;
        }

        #endregion

        #region IWhereRemProvider 成员

        public IList<WhereRemItem> ListWhereRemItems(string userId)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            ConfigAndWhereRemRef.WhereRemItem[] value = svc.ListWhereRemItems_User(userId);
            var result = LocalRemote.ToList<ConfigAndWhereRemRef.WhereRemItem, WhereRemItem>(value);
            // Where is rebuilt from the proxy's string form with WhereListConvert.StringToList;
            // pairing result[i] with value[i] requires the converter to keep the array's count and
            // order.
            for (int i = 0; i < result.Count; i++)
                result[i].Where = WhereListConvert.StringToList(value[i].Where);
            return result;
        }

        /// <summary>
        /// Per-key listing is server-only; the client lists all of a user's items through the
        /// overload above.
        /// </summary>
        public IList<WhereRemItem> ListWhereRemItems(string userId, string key)
        {
            throw new Exception(OnlyServerInfo);
        }

        #endregion

        #region IConfigProvider 成员


        /// <summary>
        /// Reading without a remark is server-only; clients use LoadString, which also passes
        /// defValue and remark to the service.
        /// </summary>
        public string ReadString(string userId, string section, string key, string defValue)
        {
            throw new Exception(OnlyServerInfo);
        }

        public string LoadString(string userId, string section, string key, string defValue, string remark)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            string result = svc.ConfigLoadString(userId, section, key, defValue, remark);
            return result;
        }

        /// <summary>
        /// The remark argument is not forwarded; the service call takes only user, section, key and
        /// value.
        /// </summary>
        public bool WriteString(string userId, string section, string key, string value, string remark)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            // Any exception from the remote write, including transport failures, becomes a false
            // result instead of propagating.
            try
            {
                bool result = svc.ConfigWriteString(userId, section, key, value);
                return result;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region IWhereRemProvider 成员

        public KeyText<Boolean> Save(string userId, WhereRemItem value)
        {
            // The item goes through ToEntity and is then converted to the proxy entity; UserId is
            // set afterwards, so the userId argument always wins over whatever the item carried.
            var info = LocalRemote.Convert<EnWhereRemItem, ConfigAndWhereRemRef.EnWhereRemItem>(value.ToEntity());
            info.UserId = userId;
            ConfigAndWhereRemSvc svc = GetSvc();
            var result1 = svc.SaveWhereRem(info);
            // Maps the service's KeyTextOfBoolean back to the framework KeyText<Boolean>.
            var result2 = LocalRemote.Convert<KeyTextOfBoolean, KeyText<Boolean>>(result1);
            return result2;
        }

        public void Delete(string userId, string key, string name)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            // Nothing is returned; exceptions from the service call reach the caller unchanged.
            svc.DeleteWhereRem(userId, key, name);
        }

        public KeyText<Boolean> SetDefault(string userId, string key, string name)
        {
            ConfigAndWhereRemSvc svc = GetSvc();
            var result1 = svc.SetDefaultWhereRem(userId, key, name);
            var result2 = LocalRemote.Convert<KeyTextOfBoolean, KeyText<Boolean>>(result1);
            return result2;
        }

        #endregion

        #region IConfigProvider 成员


        /// <summary>
        /// Copying one user's configuration to another is server-only.
        /// </summary>
        public bool CloneConfigItems(string sourceUserId, string targetUserId)
        {
            throw new Exception(OnlyServerInfo);
        }

        #endregion

        /// <summary>
        /// This and the remaining members sit outside the regions but are likewise server-only and
        /// always throw.
        /// </summary>
        public void ClearWhereRem(string userId)
        {
            throw new Exception(OnlyServerInfo);
        }

        public KeyText<bool> ClearConfigItems(string userId)
        {
            throw new Exception(OnlyServerInfo);
        }

        public int GetConfigItemsCount(string userId)
        {
            throw new Exception(OnlyServerInfo);
        }

        public IList<ConfigItem> ListConfigItemsBySection(string userId, string section)
        {
            throw new Exception(OnlyServerInfo);
        }

        public KeyText<bool> ClearConfigItemsBySection(string userId, string section)
        {
            throw new Exception(OnlyServerInfo);
        }
    }
}
