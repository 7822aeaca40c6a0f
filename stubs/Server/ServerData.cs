// 替身服务器的内存状态；学校、用户、行政区划与客户端更新由 ServerData.xml 起始，其余在运行中产生
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef;
using Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef;
using Evrinia.K12VC.WSAdapter.SolutionMngRef;
using Evrinia.K12VC.WSAdapter.XKMngRef;

namespace Evrinia.StandIn
{
    [XmlRoot(Namespace = "http://www.evrinia.com.cn/")]
    public class ServerData
    {
        public List<EnEMCustomer> Customers = new List<EnEMCustomer>();
        public List<EnEMUser> Users = new List<EnEMUser>();
        public List<EnRegionalism> Regions = new List<EnRegionalism>();
        public ClientUpdate ClientUpdate = new ClientUpdate();

        [XmlIgnore] public List<string> Logs = new List<string>();
        [XmlIgnore] public List<EnEMMessage> Messages = new List<EnEMMessage>();
        [XmlIgnore] public List<EnEMCustomerMR> CustomerMRs = new List<EnEMCustomerMR>();
        [XmlIgnore] public Dictionary<string, List<ConfigItem>> Configs = new Dictionary<string, List<ConfigItem>>();
        [XmlIgnore] public List<EnWhereRemItem> WhereRems = new List<EnWhereRemItem>();
        [XmlIgnore] public HashSet<long> Paid = new HashSet<long>();
        [XmlIgnore] public List<EnVCSolution> Solutions = new List<EnVCSolution>();
        [XmlIgnore] public List<EnVCSolutionCfg> SolutionCfgs = new List<EnVCSolutionCfg>();
        [XmlIgnore] public List<KeyValuePair<DtSolutionSnapshot, byte[]>> Snapshots = new List<KeyValuePair<DtSolutionSnapshot, byte[]>>();
        [XmlIgnore] public List<EnXK_Group> Groups = new List<EnXK_Group>();
        [XmlIgnore] public List<EnXK_Lesson> Lessons = new List<EnXK_Lesson>();
        [XmlIgnore] public Dictionary<long, List<EnXK_Student>> GroupStudents = new Dictionary<long, List<EnXK_Student>>();

        long lastId;

        public long NewId() { return ++lastId; }

        public static ServerData Load(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                var data = (ServerData)new XmlSerializer(typeof(ServerData)).Deserialize(stream);
                data.lastId = data.Customers.Select(x => x.AutoId).Concat(data.Users.Select(x => x.AutoId)).DefaultIfEmpty(0).Max() + 1000;
                return data;
            }
        }
    }

    /// <summary>客户端的最新版本、更新地址（UpdateManifest.xml 所在目录）与是否必须更新</summary>
    public class ClientUpdate
    {
        [XmlAttribute] public string Version = "0.0.0.0";
        [XmlAttribute] public string Url;
        [XmlAttribute] public bool IsMust;
    }

    /// <summary>一个服务的实现：方法名与参数同代理（Proxy）的方法</summary>
    public abstract class ServiceBase
    {
        internal StandInServer Srv;
        protected static readonly WSModelConverterImpl Cv = new WSModelConverterImpl();

        internal abstract SoapHttpClientProtocol Proxy { get; }

        protected ServerData Data { get { return Srv.Data; } }

        protected Session Me
        {
            get { return Srv.Current ?? throw new Exception("未登录或会话已失效，请重新登录"); }
        }

        /// <summary>收费功能：仅测试自己的请求（/__paid）可让学校成为已购买</summary>
        protected bool Paid { get { return Data.Paid.Contains(Me.Customer.AutoId); } }

        protected const string UnpaidInfo = "此为收费功能，本校尚未购买";

        protected string PayUrl(string op) { return Srv.BaseUrl + "pay?op=" + op; }
    }
}
