// 客户与用户管理服务的 SOAP 代理与其枚举（生成代码已缺失，按调用补写：只含被调用的方法）
namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP client for the customer-and-user service. Each method issues a document-style call
    /// whose action is the namespace plus the method name, passes its arguments in order to Invoke,
    /// and casts the first element of the reply to the declared type.
    /// </summary>
    [WebServiceBinding(Name = "SsmCustomerAndUserMngSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class SsmCustomerAndUserMngSvc : SoapHttpClientProtocol
    {
        const string Ns = "http://www.evrinia.com.cn/";

        /// <summary>
        /// CustomerAndUserMngAdapter passes every instance it creates through SetUriAndCookies
        /// before the first call is made.
        /// </summary>
        public SsmCustomerAndUserMngSvc() { Url = "http://localhost/K12SsmWS/SsmCustomerAndUserMngSvc.asmx"; }

        /// <summary>
        /// Returns the new customer, its user and a server message together in one
        /// WSCustomerRegResult.
        /// </summary>
        [SoapDocumentMethod(Ns + "RegisterNewCustomer", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSCustomerRegResult RegisterNewCustomer(WSCustomerRegEntity regEntity, WSLoginParams clientInfo) { return (WSCustomerRegResult)Invoke("RegisterNewCustomer", new object[] { regEntity, clientInfo })[0]; }

        /// <summary>
        /// Identifies the user by customer name, login id and password, and also sends the client
        /// description in WSLoginParams.
        /// </summary>
        [SoapDocumentMethod(Ns + "Login", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSLoginResult Login(string customerName, string loginId, string password, WSLoginParams clientInfo) { return (WSLoginResult)Invoke("Login", new object[] { customerName, loginId, password, clientInfo })[0]; }

        /// <summary>
        /// Logout and Offline take no arguments and return nothing; a failure surfaces only as an
        /// exception thrown by Invoke.
        /// </summary>
        [SoapDocumentMethod(Ns + "Logout", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void Logout() { Invoke("Logout", new object[0]); }

        [SoapDocumentMethod(Ns + "Offline", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void Offline() { Invoke("Offline", new object[0]); }

        /// <summary>
        /// Void like CommitClientException below, so the client gets nothing back unless Invoke
        /// throws.
        /// </summary>
        [SoapDocumentMethod(Ns + "WriteBizLogToServer", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void WriteBizLogToServer(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent) { Invoke("WriteBizLogToServer", new object[] { userEventId, solutionId, isSuccessfulEvent, eventContent }); }

        /// <summary>
        /// ClientConfirmExceptionToTSFm calls this with solutionId 0 in every case, and with userId
        /// 0 when no one is logged in.
        /// </summary>
        [SoapDocumentMethod(Ns + "CommitClientException", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void CommitClientException(WSLoginParams clientInfo, long userId, long solutionId, string exceptionMessage, string userDescription) { Invoke("CommitClientException", new object[] { clientInfo, userId, solutionId, exceptionMessage, userDescription }); }

        /// <summary>
        /// Returns an array of the proxy's EnOnlineUser, which the adapter turns into a list of
        /// model objects.
        /// </summary>
        [SoapDocumentMethod(Ns + "ListOnlineUser", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnOnlineUser[] ListOnlineUser() { return (EnOnlineUser[])Invoke("ListOnlineUser", new object[0])[0]; }

        /// <summary>
        /// AddMessage is the only message call whose reply carries a message object instead of a
        /// bool.
        /// </summary>
        [SoapDocumentMethod(Ns + "AddMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfEnEMMessage AddMessage(EnEMMessage value) { return (KeyTextOfEnEMMessage)Invoke("AddMessage", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "RemoveMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean RemoveMessage(EnEMMessage value) { return (KeyTextOfBoolean)Invoke("RemoveMessage", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "ModifyMessageContent", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean ModifyMessageContent(EnEMMessage value) { return (KeyTextOfBoolean)Invoke("ModifyMessageContent", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "ReceiveMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean ReceiveMessage(EnEMMessage value) { return (KeyTextOfBoolean)Invoke("ReceiveMessage", new object[] { value })[0]; }

        /// <summary>
        /// The condition arrives as the string that WhereListConvert.ListToString produced in the
        /// adapter.
        /// </summary>
        [SoapDocumentMethod(Ns + "QueryMessage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnEMMessage[] QueryMessage(string where) { return (EnEMMessage[])Invoke("QueryMessage", new object[] { where })[0]; }

        [SoapDocumentMethod(Ns + "GetOtherCustomerInfo", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public DtOtherCustomerInfo GetOtherCustomerInfo(string customerName) { return (DtOtherCustomerInfo)Invoke("GetOtherCustomerInfo", new object[] { customerName })[0]; }

        [SoapDocumentMethod(Ns + "AddCustomerMR", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean AddCustomerMR(EnEMCustomerMR value) { return (KeyTextOfBoolean)Invoke("AddCustomerMR", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "ModifyUserPassword", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean ModifyUserPassword(string oldPassword, string password) { return (KeyTextOfBoolean)Invoke("ModifyUserPassword", new object[] { oldPassword, password })[0]; }

        [SoapDocumentMethod(Ns + "ResetUserConfig", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean ResetUserConfig(EnEMUser user) { return (KeyTextOfBoolean)Invoke("ResetUserConfig", new object[] { user })[0]; }

        [SoapDocumentMethod(Ns + "ListRegionalism", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnRegionalism[] ListRegionalism() { return (EnRegionalism[])Invoke("ListRegionalism", new object[0])[0]; }
    }

    /// <summary>
    /// These enums repeat the model enums member for member. XmlSerializer writes and reads enums
    /// by member name, so only the names have to match on the wire, not the Description labels.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum LoginKind { General, 连接服务器 }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum CustomerState { Formal, TryOut, 高级客户, TossData, Disable }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum UserState { Invalid, IsNormal, IsDisable }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum UpdateState { Non, IsMust, Suggest }

    /// <summary>
    /// Declared in the same order as the model's CustomerKind, so the implicit values here also run
    /// from 0 to 8.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum CustomerKind { Unknown, K1to6, K7to9, K10to12, K1to9, K7to12, TechnicalSchool, University, OtherKind }
}
