/*
 * Installs the factory that ClientAppCommon calls to build a service adapter from an endpoint
 * description, picking a WebService or Web API adapter by the endpoint's protocol name.
 */
using Evrinia.K12.ClientCommon;
using Evrinia.K12JW.Model;
using Evrinia.K12VC.Model;
using Evrinia.K12VC.ServiceAdapterWebService;

namespace Evrinia.K12VC.ClientApp
{
    /// <summary>
    /// 客户端应用程序方式，C/S或B/S
    /// </summary>
    public static class ClientDispatcher
    {
        /// <summary>
        /// 初始化WebService访问模块
        /// </summary>
        public static void InitWSAdapter()
        {
            ClientAppCommon.CreateWSAdapter = (x) =>
               {
                   // Only the exact, case-sensitive value "WebAPI" selects the Web API adapter;
                   // every other value, null included, gets the WebService adapter.
                   if (x.Protocols != "WebAPI")
                   {
                       return new WSAdapterImpl(x.ServiceUrl, ClientAppCommon.Config.HttpClientTimeout, 120);
                   }
                   return new Evrinia.K12VC.ServiceAdapterWebAPI.WebApiAdapterImpl(x.ServiceUrl, ClientAppCommon.Config.HttpClientTimeout, 120);
               };
        }
    }
}
