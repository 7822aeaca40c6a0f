/*
 * Gets the server's status through the heartbeat SOAP proxy and converts the reply into the
 * client's Model.WSServerInfo. The proxy is built on the first call, handed to WSAdapterImpl for
 * its address and cookies, and then reused.
 */
using TorsaRen.Framework.WSModelConvert;

namespace Evrinia.K12Ssm.WSAdapter
{
    /// <summary>
    /// 心跳：取服务器信息（是否在线、未读消息数）
    /// </summary>
    class HearbeatAdapter
    {
        private WSAdapterImpl ThisModule;
        private HeartbeatRef.____HeartbeatSvc _Svc;
        private IWSModelConverter LocalRemote = new WSModelConverterImpl();

        internal HearbeatAdapter(WSAdapterImpl thisModule)
        {
            ThisModule = thisModule;
        }

        private HeartbeatRef.____HeartbeatSvc GetSvc()
        {
            // Built only on the first call, so the address and cookies are applied once and the
            // same proxy serves every later call.
            if (_Svc == null)
            {
                _Svc = new HeartbeatRef.____HeartbeatSvc();
                ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }

        public Model.WSServerInfo GetServiceInfo()
        {
            return LocalRemote.Convert<HeartbeatRef.WSServerInfo, Model.WSServerInfo>(GetSvc().GetServiceInfo());
        }
    }
}
