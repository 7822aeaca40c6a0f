/*
 * Wraps the generated SOAP proxies for the user-management, heartbeat and web-site services behind
 * one object that the client's feature adapters share. Every proxy built through SetUriAndCookies
 * shares one CookieContainer, and its design-time URL is rebased onto the configured service root.
 * Login converts local models to proxy types through LocalRemote, calls the server, stores the
 * credentials and starts a timer-driven heartbeat. Server status is pushed out through the static
 * ServerInfoHandle event. Logout, Offline and repeated heartbeat failures stop the timer, and
 * ReLogin replays the stored credentials.
 */
using System;
using System.Text;
using System.Web.Services.Protocols;
using System.Net;
using System.Threading;
using Evrinia.K12Ssm.Model.K12SsmCommon;
using Evrinia.K12VC.WSAdapter;

namespace Evrinia.K12Ssm.WSAdapter
{
    /// <summary>
    /// Each feature adapter gets this instance in the constructor and reads ServiceUrl, DesignPath
    /// and SetUriAndCookies from it, so the adapters and this class talk to one server session.
    /// </summary>
    public class WSAdapterImpl
    {
        #region 内部属性

        /// <summary>
        /// 心跳timer
        /// </summary>
        private Timer HeartbeatTimer;


        /// <summary>
        /// 服务器端首部传来的Cookie
        /// </summary>
        private CookieContainer Cookies;

        //心跳服务的器出错计数
        int HeartbeatErrCount;
        /// <summary>
        /// Counts timer ticks since the heartbeat started or since the server last reported
        /// messages; Heartbeat_OnTimer uses it to choose between querying every tick and every
        /// fourth tick.
        /// </summary>
        int HeartbeatCount;

        /// <summary>
        /// Created lazily by GetSvc and reused, so every call through this class goes through one
        /// proxy with the shared cookies.
        /// </summary>
        private CustomerAndUserMngRef.SsmCustomerAndUserMngSvc _Svc;

        #endregion

        #region Adapter与其他类共享的属性

        public string ServiceUrl { get; private set; }

        public int HeartbeatSpan { get; private set; }

        /// <summary>
        /// 当前服务器的设计路径
        /// </summary>
        internal string DesignPath { get; private set; }


        /// <summary>
        /// These four are set only by a successful Login whose kind is not `LoginKind.连接服务器`, and
        /// ReLogin reads them back.
        /// </summary>
        internal string NowCustomerName { get; set; }
        internal string NowLoginId { get; set; }
        internal string NowPassword { get; set; }
        internal Model.WSLoginParams NowClientInfo { get; set; }

        internal HearbeatAdapter Hearbeat { get; private set; }
        internal ConfigAndWhereRemAdapter ConfigAndWhereRemAdapter { get; private set; }

        #endregion

        #region 客户端提供给客户端其他窗体使用的adapter

        /// <summary>
        /// 针对多语言形式的系统DataConfig接口
        /// </summary>
        public TorsaRen.Framework.Config.IConfigProvider ConfigProvider { get; private set; }

        /// <summary>
        /// 针对多语言形式的系统WhereRem接口
        /// </summary>
        public TorsaRen.Framework.Criterion.IWhereRemProvider WhereRemProvider { get; private set; }


        /// <summary>
        /// 客户与用户管理
        /// </summary>
        public CustomerAndUserMngAdapter CustomerAndUserMng { get; private set; }

        /// <summary>
        /// 方案管理
        /// </summary>
        public SolutionMngAdapter SolutionMng { get; private set; }

        /// <summary>
        /// 选课管理
        /// </summary>
        public XKMngAdapter XKMng { get; private set; }

        /// <summary>
        /// 分班排班管理
        /// </summary>
        public SquadArrageAdapter SquadArrageMng { get; private set; }

        #endregion

        #region 内部辅助函数

        /// <summary>
        /// Sharing one CookieContainer lets the session cookie set by Login go with calls made by
        /// any adapter's proxy. The URL is rebased by swapping the DesignPath prefix: with
        /// DesignPath P and a proxy URL P + "X.asmx", the result is ServiceUrl + "X.asmx". A proxy
        /// whose URL lies outside DesignPath is rejected with an exception.
        /// </summary>
        internal void SetUriAndCookies(SoapHttpClientProtocol ws)
        {
            if (Cookies == null)
                Cookies = new CookieContainer();

            ws.CookieContainer = Cookies;
            if(ws.Url.StartsWith(DesignPath))
                ws.Url = ServiceUrl+ws.Url.Substring(DesignPath.Length);
            else
                throw new Exception("引用的WebService:"+ws.Url+"与UserMngSvc不在同一目录");
        }

        /// <summary>
        /// timer过程
        /// </summary>
        /// <param name="arts"></param>
        private void Heartbeat_OnTimer(object arts)
        {
            // Runs on a thread-pool thread each quarter HeartbeatSpan. Counting starts at 20, so
            // the first tick queries (20 <= 20) and then only counts 24, 28, … query, which is
            // once per HeartbeatSpan. When the server reports waiting messages the count drops to
            // 0, and the next 20 ticks all query, which is every quarter span for five spans.
            try
            {
                //每四次进行一次活动性检测
                if (HeartbeatCount <= 20 || (HeartbeatCount % 4) == 0)
                {
                    Model.WSServerInfo info = GetServiceInfo();


                    if( info.MyMessageCount > 0)
                        HeartbeatCount = 0;

                    if (ServerInfoHandle != null)
                    {
                        TorsaRen.Extend.EventArgs<Model.WSServerInfo> args =
                             new TorsaRen.Extend.EventArgs<Model.WSServerInfo>(info);
                        ServerInfoHandle(null, args);
                    }
                    HeartbeatErrCount = 0;
                }
            }
            catch
            {
                // Only queried ticks can fail, and any success resets the count, so the ninth
                // failure in a row stops the timer and InOnline becomes false.
                HeartbeatErrCount++;
                //失败累计
                if (HeartbeatErrCount > 8)
                {
                    EndHeartbeat();
                }
            }

            HeartbeatCount++;
        }

        private void StartHeartbeat()
        {
            // Starting at 20 makes the immediate first tick query the server while later ticks
            // fall back to the slow rate.
            HeartbeatCount = 20;

            // The due time is 0, so the first query happens at once. The period is in milliseconds
            // with integer division: a HeartbeatSpan of 60 gives 15000, and 3 gives 750.
            HeartbeatTimer = new System.Threading.Timer(
                new TimerCallback(Heartbeat_OnTimer),//timer所指向的过程
                null,//传递到process的参数
                0,//多久之后开始执行
                this.HeartbeatSpan * 1000 / 4//执行周期，每HeartbeatSpan/4秒执行一次
                );
        }

        /// <summary>
        /// Setting the field back to null is what InOnline reads as offline, and it lets
        /// StartHeartbeat create a new timer later.
        /// </summary>
        private void EndHeartbeat()
        {
            if (HeartbeatTimer != null)
            {
                HeartbeatTimer.Dispose();
                HeartbeatTimer = null;
            }
        }

        /// <summary>
        /// Needs an earlier successful Login that stored NowClientInfo. The clone gets the `连接服务器`
        /// kind, so Login does not overwrite the stored credentials with these parameters. Success
        /// means the server returned a user.
        /// </summary>
        public bool ReLogin()
        {
            Model.WSLoginParams li = this.NowClientInfo.Clone();
            li.LoginKind = Model.LoginKind.连接服务器;
            Model.WSLoginResult res = Login(this.NowCustomerName, this.NowLoginId, this.NowPassword, li);
            return res.User != null;
        }

        #endregion

        #region 辅助服务事件
        /// <summary>
        /// 获得服务器信息事件
        /// </summary>
        public static EventHandler<TorsaRen.Extend.EventArgs<Model.WSServerInfo>> ServerInfoHandle { get; set; }

        /// <summary>
        /// Maps between the Model types and the proxy-generated types of the same names in both
        /// directions.
        /// </summary>
        private TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// ServiceUrl is normalised by ExUrl.FormatPath. DesignPath comes from the default URL of a
        /// new heartbeat proxy, so a heartbeat reference with no URL makes construction fail. The
        /// ConfigAndWhereRemAdapter is exposed twice, as both the config provider and the where-rem
        /// provider.
        /// </summary>
        public WSAdapterImpl(string serviceUrl, int heartbeatSpan)
        {
            this.ServiceUrl = TorsaRen.Extend.ExUrl.FormatPath(serviceUrl);
            this.HeartbeatSpan = heartbeatSpan;

            DesignPath = TorsaRen.Extend.ExUrl.GetServicePath(new HeartbeatRef.____HeartbeatSvc().Url);
            if (string.IsNullOrEmpty(DesignPath))
                throw new Exception("HeartbeatRef必须有Url");

            Hearbeat = new HearbeatAdapter(this);

            ConfigAndWhereRemAdapter = new ConfigAndWhereRemAdapter(this);

            this.ConfigProvider = ConfigAndWhereRemAdapter;
            this.WhereRemProvider = ConfigAndWhereRemAdapter;

            this.CustomerAndUserMng = new CustomerAndUserMngAdapter(this);
            this.SolutionMng = new SolutionMngAdapter(this);
            this.XKMng = new XKMngAdapter(this);
            this.SquadArrageMng = new SquadArrageAdapter(this);

            LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();

        }

        #endregion

        #region 辅助函数


        /// <summary>
        /// 执行一次心跳
        /// </summary>
        /// <returns></returns>
        public bool DoHeartbeat()
        {
            // Makes one immediate query without touching the timer or its counters, and raises
            // ServerInfoHandle in the same way. Any exception gives false.
            try
            {
                Model.WSServerInfo info = GetServiceInfo();


                if (ServerInfoHandle != null)
                {
                    TorsaRen.Extend.EventArgs<Model.WSServerInfo> args =
                         new TorsaRen.Extend.EventArgs<Model.WSServerInfo>(info);
                    ServerInfoHandle(null, args);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion



        /// <summary>
        /// Building the proxy here also creates the shared CookieContainer on first use.
        /// </summary>
        private Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.SsmCustomerAndUserMngSvc  GetSvc()
        {
            if (_Svc == null)
            {
                _Svc = new CustomerAndUserMngRef.SsmCustomerAndUserMngSvc();
                SetUriAndCookies(_Svc);
            }
            return _Svc;
        }

        /// <summary>
        /// 获得服务器信息
        /// </summary>
        /// <returns></returns>
        public Model.WSServerInfo GetServiceInfo()
        {
            // GetSvc runs before the heartbeat adapter's query, so the shared proxy and cookie
            // container exist by then.
            CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();
            Model.WSServerInfo o = Hearbeat.GetServiceInfo();

            return o;
        }

        /// <summary>
        /// A static probe that needs no instance. It builds its own heartbeat proxy, with no shared
        /// cookies, rebased onto the given root the same way SetUriAndCookies does it. A reachable
        /// server gives true, and any call failure gives false with the exception message. A
        /// heartbeat reference with no URL still throws.
        /// </summary>
        public static TorsaRen.Extend.KeyText<bool> TestService(string url)
        {
            HeartbeatRef.____HeartbeatSvc p = new HeartbeatRef.____HeartbeatSvc();
            string dp;
            dp = TorsaRen.Extend.ExUrl.GetServicePath(p.Url);
            if (string.IsNullOrEmpty(dp))
                throw new Exception("HeartbeatRef必须有Url");

            url = TorsaRen.Extend.ExUrl.FormatPath(url);

            p.Url = url + p.Url.Substring(dp.Length);
            try
            {
                p.GetServiceInfo();
                return new TorsaRen.Extend.KeyText<bool>(true);
            }
            catch (Exception ee)
            {
                return new TorsaRen.Extend.KeyText<bool>(false, ee.Message);
            }

        }

        /// <summary>
        /// Converts both arguments to proxy types, calls the server and converts the result back.
        /// It needs no login and leaves the heartbeat alone.
        /// </summary>
        public Model.WSCustomerRegResult RegisterNewCustomer(Model.WSCustomerRegEntity regEntity, Model.WSLoginParams clientInfo)
        {
            Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSCustomerRegEntity reg
                = this.LocalRemote.Convert<Model.WSCustomerRegEntity, Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSCustomerRegEntity>(regEntity);

            Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSLoginParams c =
                 this.LocalRemote.Convert<Model.WSLoginParams, Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSLoginParams>(clientInfo);

            Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();

            Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSCustomerRegResult res = p.RegisterNewCustomer( reg, c);

            Evrinia.K12Ssm.Model.WSCustomerRegResult fres =
                this.LocalRemote.Convert
                <Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.WSCustomerRegResult,
                Evrinia.K12Ssm.Model.WSCustomerRegResult>(res);
            return fres;
        }

        public Model.WSLoginResult Login(
            string customerName,
            string loginId,
            string password,
            Model.WSLoginParams clientInfo)
        {
            
            // The heartbeat is stopped and the previous session ended before logging in, so a
            // timer tick cannot query the server mid-login.
            EndHeartbeat();

            //登录前先注销
            Logout();


            CustomerAndUserMngRef.WSLoginParams c =
                this.LocalRemote.Convert<Model.WSLoginParams, CustomerAndUserMngRef.WSLoginParams>(clientInfo);

            CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();
            

            CustomerAndUserMngRef.WSLoginResult lres = p.Login( customerName, loginId, password, c);

            //转换返回参数
            Evrinia.K12Ssm.Model.WSLoginResult res = 
                this.LocalRemote.Convert<CustomerAndUserMngRef.WSLoginResult, Model.WSLoginResult>(lres);
            // A null User means the login failed. Nothing is stored and the heartbeat stays
            // stopped, so InOnline stays false.
            if (res.User != null)
            {
                //只有不是连接服务器方式的登录时，才记录下连接信息
                if (clientInfo.LoginKind != Model.LoginKind.连接服务器)
                {
                    this.NowCustomerName = customerName;
                    this.NowLoginId = loginId;
                    this.NowPassword = password;
                    this.NowClientInfo = clientInfo;
                }
                // Starts only after a successful login, including a ReLogin.
                StartHeartbeat();
            }
            return res;

        }

        /// <summary>
        /// Logout calls EndHeartbeat again, which is harmless because it checks for null. The
        /// stored credentials stay in place.
        /// </summary>
        public void Logout()
        {
            EndHeartbeat();
            CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();

            p.Logout();
            
            
        }

        #region 断开重连状态(状态判断与断开重连)

        /// <summary>
        /// 是否已经开始过心跳
        /// </summary>
        public bool InOnline
        {
            get
            {
                return HeartbeatTimer != null;
            }
        }


        /// <summary>
        /// 尝试连接
        /// </summary>
        /// <returns></returns>
        public bool TestOnline()
        {
            // The server is asked only while the heartbeat timer exists. Otherwise the answer is
            // false without any network call.
            if (!InOnline)
                return false;

            try
            {
                Model.WSServerInfo info = GetServiceInfo();
                return info.YouAreOnline;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Like Logout, but it calls the server's Offline. The stored credentials are kept, so
        /// ReLogin can restore the session.
        /// </summary>
        public void Offline()
        {
            EndHeartbeat();
            CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();
            p.Offline();
        }
        #endregion

        public void WriteBizLogToServer(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            // Logging is best effort: every exception, including one from creating the proxy, is
            // swallowed.
            try
            {
                CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();
                p.WriteBizLogToServer(userEventId, solutionId, isSuccessfulEvent, eventContent);
            }
            catch
            {
            }
        }

        public void CommitClientException(
            Model.WSLoginParams clientInfo, long userId, long solutionId,
            string exceptionMessage, string userDescription)
        {
            // Only the remote call is inside the try. Proxy creation and model conversion can
            // still throw to the caller.
            CustomerAndUserMngRef.SsmCustomerAndUserMngSvc p = GetSvc();

            CustomerAndUserMngRef.WSLoginParams c =
                this.LocalRemote.Convert<Model.WSLoginParams, CustomerAndUserMngRef.WSLoginParams>(clientInfo);

            try 
            {
                p.CommitClientException(c, userId, solutionId, exceptionMessage, userDescription);
            }
            catch
            {
            }

        }

        /// <summary>
        /// 获得单位门户中常见应用云软件的Url
        /// </summary>
        /// <param name="clientAppId"></param>
        /// <returns></returns>
        public static TorsaRen.Extend.KeyText<string> GetK12VCWSUrl(string clientAppId)
        {

            // The base URL comes from K12EMWebSite.GetWebServiceHomeSite instead of ServiceUrl,
            // and the proxy's design-time path prefix is replaced with it. A failed call gives a
            // null value with the exception message.
            WebSiteServiceRef.VCWebSiteServiceSvc p = new WebSiteServiceRef.VCWebSiteServiceSvc();
            string dp = TorsaRen.Extend.ExUrl.GetServicePath(p.Url);

            string f=  TorsaRen.Extend.ExUrl.FormatPath( K12EMWebSite.GetWebServiceHomeSite());
            p.Url = f + p.Url.Substring(dp.Length);

            try
            {
                string url = p.GetK12VCWSUrl(clientAppId, 2);
                return new TorsaRen.Extend.KeyText<string>(url);
            }
            catch (Exception ee)
            {
                return new TorsaRen.Extend.KeyText<string>(null, ee.Message);
            }

        }


        /// <summary>
        /// 获得单位门户中常见最新客户端的Url
        /// </summary>
        /// <param name="clientAppId"></param>
        /// <returns></returns>
        public static TorsaRen.Extend.KeyText<string> GetK12VCClientUpdateUrl(string clientAppId)
        {

            // Uses the same URL rebasing and error handling as GetK12VCWSUrl, but asks for the
            // client update URL.
            WebSiteServiceRef.VCWebSiteServiceSvc p = new WebSiteServiceRef.VCWebSiteServiceSvc();
            string dp = TorsaRen.Extend.ExUrl.GetServicePath(p.Url);

            string f = TorsaRen.Extend.ExUrl.FormatPath(K12EMWebSite.GetWebServiceHomeSite());
            p.Url = f + p.Url.Substring(dp.Length);

            try
            {
                string url = p.GetK12VCClientUpdateUrl(clientAppId, 2);
                return new TorsaRen.Extend.KeyText<string>(url);
            }
            catch (Exception ee)
            {
                return new TorsaRen.Extend.KeyText<string>(null, ee.Message);
            }

        }

    }
}
