// 单位门户网站服务的 SOAP 代理（生成代码已缺失，按调用补写）；地址由 K12EMWebSite.GetWebServiceHomeSite 给出
namespace Evrinia.K12Ssm.WSAdapter.WebSiteServiceRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Binding name and namespace that both SOAP actions below share through Ns.
    /// </summary>
    [WebServiceBinding(Name = "VCWebSiteServiceSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class VCWebSiteServiceSvc : SoapHttpClientProtocol
    {
        const string Ns = "http://www.evrinia.com.cn/";

        public VCWebSiteServiceSvc() { Url = "http://localhost/K12SsmWS/VCWebSiteServiceSvc.asmx"; }

        /// <summary>
        /// Sends the client app id and the app kind as an int. The string reply is the first
        /// element of Invoke's result array.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetK12VCWSUrl", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetK12VCWSUrl(string clientAppId, int appKind) { return (string)Invoke("GetK12VCWSUrl", new object[] { clientAppId, appKind })[0]; }

        /// <summary>
        /// Takes the same two arguments as GetK12VCWSUrl, but is sent under its own SOAP action.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetK12VCClientUpdateUrl", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetK12VCClientUpdateUrl(string clientAppId, int appKind) { return (string)Invoke("GetK12VCClientUpdateUrl", new object[] { clientAppId, appKind })[0]; }
    }
}
