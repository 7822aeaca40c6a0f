/*
 * Holds the client-side session for the logged-in user and forwards user, message and customer
 * calls to the service adapter in SsmClientCommon. Login first clears the session state, then on
 * success keeps copies of the customer, user and authority list, and loads the per-user config and
 * saved query conditions keyed by the user's AutoId. LoginInfo, UserConfig and UserWhereRem are
 * null before a successful login and again after Logout. Registration, login and relogin turn
 * adapter exceptions into result objects carrying the exception message, while Logout and Offline
 * ignore adapter errors. The message and customer methods return the adapter result unchanged.
 */
using System;
using System.Collections.Generic;
using Evrinia.K12Ssm.Model;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;
using Evrinia.K12Ssm.WSAdapter;

namespace Evrinia.K12Ssm.ClientCommon
{
    public class UserEnvironmentImpl
    {
        public IList<EnOnlineUser> ListOnlineUser()
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.ListOnlineUser();
        }
        public KeyText<EnEMMessage> AddMessage(EnEMMessage value)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.AddMessage(value);
        }
        public KeyText<bool> RemoveMessage(EnEMMessage value)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.RemoveMessage(value);
        }
        public KeyText<bool> ModifyMessageContent(EnEMMessage value)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.ModifyMessageContent(value);
        }
        public KeyText<bool> ReceiveMessage(EnEMMessage value)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.ReceiveMessage(value);
        }
        public IList<EnEMMessage> QueryMessage(WhereList where)
        {
             return SsmClientCommon.WSAdapter.CustomerAndUserMng.QueryMessage(where);
        }


        /// <summary>
        /// Sends only the client application identity with registration, without a LoginKind; an
        /// exception becomes a result whose Message content is the exception text.
        /// </summary>
        public WSCustomerRegResult RegisterNewCustomer(WSCustomerRegEntity regEntity)
        {
            WSLoginParams loginParam = new WSLoginParams()
            {
                ClientAppId = SsmClientCommon.ClientAppInfo.ClientAppId,
                ClientAppVersion = SsmClientCommon.ClientAppInfo.ClientAppVersion,
                ClientHostName = SsmClientCommon.ClientAppInfo.ClientHostName,
                ClientOSVersion = SsmClientCommon.ClientAppInfo.ClientOSVersion
            };
            WSCustomerRegResult result = null;
            try
            {
                result = SsmClientCommon.WSAdapter.RegisterNewCustomer(regEntity, loginParam);
                return result;
            }
            catch (Exception ex)
            {
                return new WSCustomerRegResult { Message = new WSLoginResult_Msg { Content = ex.Message } };
            }
        }

        public WSLoginResult Login(string customerName, string loginId, string password)
        {
            // Session state is cleared before calling the service, so a failed login leaves the
            // user logged out, not holding an earlier session.
            LoginInfo = null;
            UserConfig = null;
            UserWhereRem = null;
            WSLoginParams loginParam = new WSLoginParams()
            {
                LoginKind = LoginKind.General,
                ClientAppId = SsmClientCommon.ClientAppInfo.ClientAppId,
                ClientAppVersion = SsmClientCommon.ClientAppInfo.ClientAppVersion,
                ClientHostName = SsmClientCommon.ClientAppInfo.ClientHostName,
                ClientOSVersion = SsmClientCommon.ClientAppInfo.ClientOSVersion
            };
            WSLoginResult result = null;
            try
            {
                result = SsmClientCommon.WSAdapter.Login(customerName, loginId, password, loginParam);
            }
            catch (Exception ex)
            {
                return new WSLoginResult { Message = new WSLoginResult_Msg { Content = ex.Message } };
            }
            // A result without a User is a rejected login and is returned without setting
            // LoginInfo.
            if (result.User == null) return result;

            // The customer and user are cloned and the authority list copied into a new list, so
            // LoginInfo does not share these objects with the service result; a null authority
            // list stays null.
            LoginInfo = new LoginInfo_Client
            {
                Customer = result.Customer.Clone(),
                User = result.User.Clone(),
                AuthorityList = result.AuthorityList == null ? null : new List<int>(result.AuthorityList)
            };
            // Config and saved query conditions are looked up with the user's AutoId as text and
            // wrapped in buffer objects.
            IConfig ufg = SsmClientCommon.WSAdapter.ConfigProvider.GetConfig(LoginInfo.User.AutoId.ToString());
            UserConfig = new ConfigBuf(ufg);
            IWhereRem wr = SsmClientCommon.WSAdapter.WhereRemProvider.GetWhereRem(LoginInfo.User.AutoId.ToString());
            UserWhereRem = new WhereRemBuf(wr);
            return result;
        }

        /// <summary>
        /// The adapter's boolean is wrapped as the key; on an exception the key is false and the
        /// text is the exception message.
        /// </summary>
        public KeyText<bool> TryReLogin()
        {
            try
            { 
                var result = SsmClientCommon.WSAdapter.ReLogin();
                return new KeyText<bool>(result);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
        }

        /// <summary>
        /// Local state is cleared before the server call, so the client counts as logged out even
        /// if the adapter throws.
        /// </summary>
        public void Logout()
        {
            LoginInfo = null;
            UserConfig = null;
            UserWhereRem = null;
            try
            {
                SsmClientCommon.WSAdapter.Logout();
            }
            catch { }
        }
        /// <summary>
        /// Unlike Logout, leaves LoginInfo, UserConfig and UserWhereRem unchanged.
        /// </summary>
        public void Offline()
        {
            try
            {
                SsmClientCommon.WSAdapter.Offline();
            }
            catch { }
        }

        public LoginInfo_Client LoginInfo { get; private set; }
        public IConfig UserConfig { get; private set; }
        public IWhereRem UserWhereRem { get; private set; }
        public DtOtherCustomerInfo GetOtherCustomerInfo(string customerName)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.GetOtherCustomerInfo(customerName);
        }
        public void WriteBizLog(int userEventId, long bizDataId, bool isSuccessfulEvent, string eventContent)
        {
        }

        public KeyText<bool> AddCustomerMR(EnEMCustomerMR value) 
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.AddCustomerMR(value);
        }
        public KeyText<bool> ModifyUserPassword(string oldPassword, string password)
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.ModifyUserPassword(oldPassword, password);
        }

        /// <summary>
        /// Dereferences LoginInfo.User, so a successful Login must come before this call.
        /// </summary>
        public KeyText<bool> ResetUserConfig()
        {
            return SsmClientCommon.WSAdapter.CustomerAndUserMng.ResetUserConfig(LoginInfo.User);
        }
    }
}
