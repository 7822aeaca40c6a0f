/*
 * Wraps the customer-and-user management SOAP proxy so callers work only with model types. Each
 * method converts its argument to the proxy's type, calls the service and converts the reply back,
 * usually into a KeyText<bool> or a list. One proxy instance is configured by the owning
 * WSAdapterImpl and then reused for every call made through this adapter.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12Ssm.Model;
using Ref = Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef;

namespace Evrinia.K12Ssm.WSAdapter
{
    /// <summary>
    /// 客户与用户管理：在线用户、学校间消息、其他学校、注册信息修改申请、密码、用户设置重置、行政区划
    /// </summary>
    public class CustomerAndUserMngAdapter
    {
        /// <summary>
        /// The owning adapter; only its SetUriAndCookies is used here.
        /// </summary>
        private WSAdapterImpl ThisModule;
        private Ref.SsmCustomerAndUserMngSvc _Svc;
        private IWSModelConverter LocalRemote = new WSModelConverterImpl();

        internal CustomerAndUserMngAdapter(WSAdapterImpl thisModule)
        {
            ThisModule = thisModule;
        }

        /// <summary>
        /// The proxy is built and configured on the first call only. Later calls reuse the cached
        /// instance without applying the settings again.
        /// </summary>
        private Ref.SsmCustomerAndUserMngSvc GetSvc()
        {
            if (_Svc == null)
            {
                _Svc = new Ref.SsmCustomerAndUserMngSvc();
                ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }

        /// <summary>
        /// Shared conversion for the many service calls whose reply is the proxy's bool key-text
        /// type.
        /// </summary>
        private KeyText<bool> ToKeyText(Ref.KeyTextOfBoolean value)
        {
            return LocalRemote.Convert<Ref.KeyTextOfBoolean, KeyText<bool>>(value);
        }

        private Ref.EnEMMessage ToRef(EnEMMessage value)
        {
            return LocalRemote.Convert<EnEMMessage, Ref.EnEMMessage>(value);
        }

        public IList<EnOnlineUser> ListOnlineUser()
        {
            return LocalRemote.ToList<Ref.EnOnlineUser, EnOnlineUser>(GetSvc().ListOnlineUser());
        }

        public KeyText<EnEMMessage> AddMessage(EnEMMessage value)
        {
            return LocalRemote.Convert<Ref.KeyTextOfEnEMMessage, KeyText<EnEMMessage>>(GetSvc().AddMessage(ToRef(value)));
        }

        public KeyText<bool> RemoveMessage(EnEMMessage value)
        {
            return ToKeyText(GetSvc().RemoveMessage(ToRef(value)));
        }

        public KeyText<bool> ModifyMessageContent(EnEMMessage value)
        {
            return ToKeyText(GetSvc().ModifyMessageContent(ToRef(value)));
        }

        public KeyText<bool> ReceiveMessage(EnEMMessage value)
        {
            return ToKeyText(GetSvc().ReceiveMessage(ToRef(value)));
        }

        public IList<EnEMMessage> QueryMessage(WhereList where)
        {
            // WhereListConvert flattens the WhereList into a string before sending, because the
            // service takes the condition as text.
            return LocalRemote.ToList<Ref.EnEMMessage, EnEMMessage>(GetSvc().QueryMessage(WhereListConvert.ListToString(where)));
        }

        public DtOtherCustomerInfo GetOtherCustomerInfo(string customerName)
        {
            return LocalRemote.Convert<Ref.DtOtherCustomerInfo, DtOtherCustomerInfo>(GetSvc().GetOtherCustomerInfo(customerName));
        }

        public KeyText<bool> AddCustomerMR(EnEMCustomerMR value)
        {
            return ToKeyText(GetSvc().AddCustomerMR(LocalRemote.Convert<EnEMCustomerMR, Ref.EnEMCustomerMR>(value)));
        }

        public KeyText<bool> ModifyUserPassword(string oldPassword, string password)
        {
            return ToKeyText(GetSvc().ModifyUserPassword(oldPassword, password));
        }

        public KeyText<bool> ResetUserConfig(EnEMUser user)
        {
            // The whole user is converted and sent, not just its id.
            return ToKeyText(GetSvc().ResetUserConfig(LocalRemote.Convert<EnEMUser, Ref.EnEMUser>(user)));
        }

        public IList<EnRegionalism> ListRegionalism()
        {
            return LocalRemote.ToList<Ref.EnRegionalism, EnRegionalism>(GetSvc().ListRegionalism());
        }
    }
}
