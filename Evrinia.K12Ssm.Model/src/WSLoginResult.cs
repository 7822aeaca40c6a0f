/*
 * Holds the request and result shapes for login, registration, the server heartbeat and charged
 * operations. WSLoginParams describes the calling client and is sent with login, registration and
 * error reports. Both WSLoginResult and WSCustomerRegResult return customer, user, a server
 * message and extra key-text pairs. LoginInfo_Client keeps what the client retains after login.
 * WSServerInfo reports server name, version and time, plus this session's online flag and unread
 * count.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12Ssm.Model
{
    /// <summary>
    /// 登录（与注册）时客户端的信息
    /// </summary>
    public class WSLoginParams
    {
        public LoginKind LoginKind { get; set; }
        public string ClientAppId { get; set; }
        public string ClientAppVersion { get; set; }
        public string ClientHostName { get; set; }
        public string ClientOSVersion { get; set; }
        public KeyText<string>[] ParaList { get; set; }

        /// <summary>
        /// 浅复制：ParaList 与原对象共用
        /// </summary>
        public WSLoginParams Clone()
        {
            // Because the clone shares the ParaList array, changing an element through the clone
            // also changes the original. Assign a new array to keep the two apart.
            return (WSLoginParams)MemberwiseClone();
        }
    }

    /// <summary>
    /// 登陆结果：登录失败时 User 为 null
    /// </summary>
    public class WSLoginResult
    {
        public EnEMCustomer Customer { get; set; }
        public EnEMUser User { get; set; }
        public bool IsApplicationTesting { get; set; }
        public WSLoginResult_Msg Message { get; set; }
        public KeyText<string>[] ParaList { get; set; }
        /// <summary>
        /// 打开定制的权限列表（Authority 的 Id）
        /// </summary>
        public List<int> AuthorityList { get; set; }
    }

    /// <summary>
    /// 用户登陆的消息提示。
    /// </summary>
    public class WSLoginResult_Msg
    {
        public string Content { get; set; }
        public string URL { get; set; }
        /// <summary>
        /// Tells whether the accompanying Content and URL ask for no update, a required update or a
        /// suggested one.
        /// </summary>
        public UpdateState UpdateState { get; set; }
    }

    /// <summary>
    /// 客户端保存的登录信息
    /// </summary>
    public class LoginInfo_Client
    {
        /// <summary>
        /// Keeps Customer, User and AuthorityList from a login result and drops Message, ParaList
        /// and IsApplicationTesting.
        /// </summary>
        public EnEMCustomer Customer { get; set; }
        public EnEMUser User { get; set; }
        public List<int> AuthorityList { get; set; }
    }

    /// <summary>
    /// 服务器注册客户返回对象
    /// </summary>
    public class WSCustomerRegResult
    {
        /// <summary>
        /// Registration returns the same Customer, User, Message and ParaList as login, but without
        /// AuthorityList or IsApplicationTesting.
        /// </summary>
        public EnEMCustomer Customer { get; set; }
        public EnEMUser User { get; set; }
        public WSLoginResult_Msg Message { get; set; }
        public KeyText<string>[] ParaList { get; set; }
    }

    /// <summary>
    /// 注册的客户和管理员账号
    /// </summary>
    public class WSCustomerRegEntity
    {
        public string CustomerName { get; set; }
        public CustomerKind CustomerKind { get; set; }
        /// <summary>
        /// 所在行政区（EnRegionalism.AutoId）
        /// </summary>
        public long CustomerAreaId { get; set; }
        public string CustomerTelephone { get; set; }
        public string AdminLoginId { get; set; }
        public string AdminPassword { get; set; }
        public string Contacter { get; set; }
        public string ContacterIMCode { get; set; }
        public string ContacterTelephone { get; set; }
        public string RegisterNote { get; set; }
    }

    /// <summary>
    /// 心跳返回的服务器信息
    /// </summary>
    public class WSServerInfo
    {
        public string Name { get; set; }
        public string ServiceVersion { get; set; }
        public System.DateTime ServiceTime { get; set; }
        /// <summary>
        /// 本会话是否在线
        /// </summary>
        public bool YouAreOnline { get; set; }
        /// <summary>
        /// 发给本用户的未读消息数
        /// </summary>
        public int MyMessageCount { get; set; }
    }

    /// <summary>
    /// 收费操作的结果：失败时 FailToUrl 为付费页面；经 ExGZip 传送，服务端与客户端共用本类型
    /// </summary>
    [System.Serializable]
    public class WSDoChargeOPResult<T>
    {
        public bool IsSuccessful { get; set; }
        public string Infomation { get; set; }
        public string FailToUrl { get; set; }
        /// <summary>
        /// 只有成功的时候 返回数据
        /// </summary>
        public T Data { get; set; }
    }

    /// <summary>
    /// 一个服务器地址及其来源
    /// </summary>
    public class WSUrl
    {
        /// <summary>
        /// Source is a free-form label; nothing here restricts its values.
        /// </summary>
        public string Source { get; set; }
        public string Url { get; set; }
    }
}
