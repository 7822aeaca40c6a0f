// 替身服务器（stand-in）：产品的 SOAP 服务端不在仓库中。此控制台程序以 HttpListener 在 127.0.0.1:<端口> 上
// 回答客户端代理（Evrinia.K12Ssm.WSAdapter 与 Evrinia.K12VC.WSAdapter 的 *Ref）调用的全部方法：document/literal SOAP 1.1，命名空间 http://www.evrinia.com.cn/。
// 请求按根目录下的 .asmx 文件名找到代理类（其他路径答 404）、按 SOAPAction 找到方法，参数与结果用与代理相同的 XmlSerializer 映射；
// 状态在内存中，由旁边的 ServerData.xml 起始。启动：mono Server.exe <端口>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef;

namespace Evrinia.StandIn
{
    public class Session
    {
        public string Id;
        public EnEMUser User;
        public EnEMCustomer Customer;
        public string ClientAppVersion;
    }

    public class StandInServer : IDisposable
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string CookieName = "SsmSession";

        readonly HttpListener Listener = new HttpListener();
        readonly Dictionary<string, ServiceBase> Routes = new Dictionary<string, ServiceBase>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<MethodInfo, XmlSerializer[]> Serializers = new Dictionary<MethodInfo, XmlSerializer[]>();
        internal readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        Session NewSession;

        public string BaseUrl { get; private set; }
        public ServerData Data { get; private set; }
        /// <summary>本次请求的会话（由 Cookie 找到），未登录为 null</summary>
        public Session Current { get; private set; }

        public static void Main(string[] args)
        {
            var server = new StandInServer(int.Parse(args[0]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
            server.Start();
            Console.WriteLine("K12 stand-in server listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public StandInServer(int port, string dataFile)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            Data = ServerData.Load(dataFile);
            foreach (ServiceBase svc in new ServiceBase[] { new HeartbeatService(), new CustomerAndUserMngService(), new ConfigAndWhereRemService(),
                new SquadArrageService(), new WebSiteService(), new SolutionMngService(), new XKMngService() })
            {
                svc.Srv = this;
                string url = svc.Proxy.Url;
                Routes[url.Substring(url.LastIndexOf('/') + 1)] = svc;
            }
        }

        public void Start()
        {
            Listener.Prefixes.Add(BaseUrl);
            Listener.Start();
            // One thread handles every request in turn, unlike ASP.NET, which serves requests in
            // parallel; Current and NewSession are shared fields that rely on this.
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Listener.Close();
        }

        void Loop()
        {
            while (Listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = Listener.GetContext(); }
                catch { return; }
                try { Handle(ctx); }
                catch (Exception e) { Console.Error.WriteLine(e); }
                finally { try { ctx.Response.Close(); } catch { } }
            }
        }

        internal void StartSession(EnEMUser user, EnEMCustomer customer, string clientAppVersion)
        {
            EndSession();
            NewSession = Current = new Session { Id = Guid.NewGuid().ToString("N"), User = user, Customer = customer, ClientAppVersion = clientAppVersion };
            Sessions[Current.Id] = Current;
        }

        internal void EndSession()
        {
            if (Current != null)
                Sessions.Remove(Current.Id);
            Current = null;
        }

        void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse res = ctx.Response;
            string file = req.Url.AbsolutePath.Substring(1);
            if (file == "__paid")
            {
                // 仅供测试：把一所学校设为已购买收费功能，客户端从不调用
                var c = Data.Customers.Find(x => x.CustomerName == req.QueryString["customer"]);
                if (c != null) Data.Paid.Add(c.AutoId);
                res.StatusCode = c == null ? 404 : 200;
                return;
            }
            ServiceBase svc;
            string action = (req.Headers["SOAPAction"] ?? "").Trim('"');
            MethodInfo pm = Routes.TryGetValue(file, out svc) ? svc.Proxy.GetType().GetMethod(action.Substring(action.LastIndexOf('/') + 1)) : null;
            // An unknown SOAPAction on a known .asmx gets a bare 404 here, whereas ASP.NET answers
            // with a SOAP fault and status 500. A GET, including ?wsdl, also gets 404, since no
            // help page or WSDL is served.
            if (pm == null)
            {
                res.StatusCode = 404;
                return;
            }
            Cookie cookie = req.Cookies[CookieName];
            Session s = null;
            Current = cookie != null && Sessions.TryGetValue(cookie.Value, out s) ? s : null;
            NewSession = null;

            XmlSerializer[] ser = GetSerializers(pm);
            object result = null;
            string fault = null;
            try
            {
                object[] args;
                using (XmlReader r = XmlReader.Create(req.InputStream))
                {
                    r.ReadToFollowing("Body", SoapNs);
                    r.ReadStartElement();
                    r.MoveToContent();
                    args = (object[])ser[0].Deserialize(r);
                }
                result = svc.GetType().GetMethod(pm.Name).Invoke(svc, args);
            }
            catch (Exception e)
            {
                fault = (e is TargetInvocationException ? e.InnerException : e).Message;
            }
            if (NewSession != null)
                res.SetCookie(new Cookie(CookieName, NewSession.Id, "/"));
            res.StatusCode = fault == null ? 200 : 500;
            res.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter w = XmlWriter.Create(res.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                if (fault == null)
                    ser[1].Serialize(w, pm.ReturnType == typeof(void) ? new object[0] : new[] { result });
                else
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", fault);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        /// <summary>与代理方法相同的请求/响应映射：包装元素为方法名与"方法名Response"，结果元素为"方法名Result"</summary>
        XmlSerializer[] GetSerializers(MethodInfo pm)
        {
            XmlSerializer[] ser;
            if (Serializers.TryGetValue(pm, out ser))
                return ser;
            var a = (SoapDocumentMethodAttribute)pm.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0];
            var imp = new XmlReflectionImporter();
            var input = pm.GetParameters().Select(p => new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType }).ToArray();
            var output = pm.ReturnType == typeof(void) ? new XmlReflectionMember[0]
                : new[] { new XmlReflectionMember { MemberName = pm.Name + "Result", MemberType = pm.ReturnType } };
            // 各自生成：两个空映射（无参数、无返回值）的键相同，不能放在一起
            ser = new[] {
                XmlSerializer.FromMappings(new XmlMapping[] { imp.ImportMembersMapping(pm.Name, a.RequestNamespace, input, true) })[0],
                XmlSerializer.FromMappings(new XmlMapping[] { imp.ImportMembersMapping(pm.Name + "Response", a.ResponseNamespace, output, true) })[0] };
            return Serializers[pm] = ser;
        }
    }
}
