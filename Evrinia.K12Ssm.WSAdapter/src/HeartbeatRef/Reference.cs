// 心跳服务的 SOAP 代理（生成代码已缺失，按调用补写：只含被调用的方法）
namespace Evrinia.K12Ssm.WSAdapter.HeartbeatRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Binding name and namespace for the proxy; Ns repeats this namespace and prefixes each SOAP
    /// action below.
    /// </summary>
    [WebServiceBinding(Name = "HeartbeatSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class ____HeartbeatSvc : SoapHttpClientProtocol
    {
        const string Ns = "http://www.evrinia.com.cn/";

        /// <summary>设计时地址：同一目录下的各服务由 WSAdapterImpl 换成服务器地址</summary>
        public ____HeartbeatSvc() { Url = "http://localhost/K12SsmWS/HeartbeatSvc.asmx"; }

        /// <summary>
        /// The SOAP action is Ns followed by the method name. Invoke sends no parameters, and the
        /// first element of its result array is the deserialized reply.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetServiceInfo", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSServerInfo GetServiceInfo() { return (WSServerInfo)Invoke("GetServiceInfo", new object[0])[0]; }
    }

    /// <summary>
    /// Serialized in the service namespace so the reply's elements fill these properties by name.
    /// HearbeatAdapter then converts it into the Model type of the same name.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class WSServerInfo
    {
        public string Name { get; set; }
        public string ServiceVersion { get; set; }
        public System.DateTime ServiceTime { get; set; }
        public bool YouAreOnline { get; set; }
        public int MyMessageCount { get; set; }
    }
}
