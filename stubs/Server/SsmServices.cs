// 替身服务器：Ssm 各服务（心跳、客户与用户、设置与查询条件、分班、门户网站）的实现
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using ExGZip = TorsaRen.Extend.ExGZip;
using TorsaRen.Framework.Criterion;
using Evrinia.K12SA.Model;
using Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef;
using Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef;
using Evrinia.K12Ssm.WSAdapter.SquadArrageRef;
using WSDoChargeOPResult = Evrinia.K12Ssm.Model.WSDoChargeOPResult<System.Collections.Generic.List<Evrinia.K12SA.Model.EnASStudent>>;
using KeyTextOfBoolean = Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef.KeyTextOfBoolean;
using EnASSolution = Evrinia.K12Ssm.WSAdapter.SquadArrageRef.EnASSolution;
using ColumnSchema = Evrinia.K12Ssm.WSAdapter.SquadArrageRef.ColumnSchema;
using EnWhereRemItem = Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.EnWhereRemItem;
using WhereRemItem = Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.WhereRemItem;

namespace Evrinia.StandIn
{
    public class HeartbeatService : ServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new Evrinia.K12Ssm.WSAdapter.HeartbeatRef.____HeartbeatSvc(); } }

        public Evrinia.K12Ssm.WSAdapter.HeartbeatRef.WSServerInfo GetServiceInfo()
        {
            Session me = Srv.Current;
            return new Evrinia.K12Ssm.WSAdapter.HeartbeatRef.WSServerInfo
            {
                Name = "K12 stand-in server",
                ServiceVersion = "4.2.0",
                ServiceTime = DateTime.Now,
                YouAreOnline = me != null,
                MyMessageCount = me == null ? 0 : Data.Messages.Count(m => m.ReceiverUserId == me.User.AutoId && !m.IsReceived)
            };
        }
    }

    public class CustomerAndUserMngService : ServiceBase
    {
        static readonly int[] AdminAuthority = { 1001, 9901, 9902, 9903, 9999 };
        static readonly int[] UserAuthority = { 9903 };

        internal override SoapHttpClientProtocol Proxy { get { return new SsmCustomerAndUserMngSvc(); } }

        static WSLoginResult_Msg Msg(string text) { return new WSLoginResult_Msg { Content = text, UpdateState = UpdateState.Non }; }

        static KeyTextOfBoolean Result(bool ok, string text = null) { return new KeyTextOfBoolean { Key = ok, Text = text }; }

        /// <summary>发给客户端的用户不带密码</summary>
        static EnEMUser Public(EnEMUser user)
        {
            var u = Cv.Convert<EnEMUser, EnEMUser>(user);
            u.Password = null;
            return u;
        }

        public WSCustomerRegResult RegisterNewCustomer(WSCustomerRegEntity regEntity, WSLoginParams clientInfo)
        {
            var r = regEntity;
            string err = string.IsNullOrWhiteSpace(r.CustomerName) ? "学校名称不能为空"
                : string.IsNullOrWhiteSpace(r.AdminLoginId) ? "管理员登录名不能为空"
                : Data.Customers.Exists(c => c.CustomerName == r.CustomerName.Trim()) ? "学校<" + r.CustomerName + ">已注册" : null;
            if (err != null)
                return new WSCustomerRegResult { Message = Msg(err) };
            EnRegionalism area = Data.Regions.Find(x => x.AutoId == r.CustomerAreaId);
            var customer = new EnEMCustomer
            {
                AutoId = Data.NewId(), CustomerName = r.CustomerName.Trim(), CustomerKind = r.CustomerKind, TimeOfRegister = DateTime.Now,
                RegionalismId = r.CustomerAreaId, RegionalismCode = area?.Code, RegionalismName = area?.Name, CustomerCode = Guid.NewGuid(),
                CustomerTelephone = r.CustomerTelephone, Contacter = r.Contacter, ContacterTelephone = r.ContacterTelephone,
                ContacterIMCode = r.ContacterIMCode, RegisterNote = r.RegisterNote, CustomerState = CustomerState.TryOut,
                Expire = DateTime.Today.AddDays(30), LastLoginClientApp = clientInfo?.ClientAppId
            };
            var admin = new EnEMUser
            {
                AutoId = Data.NewId(), CustomerId = customer.AutoId, CustomerName = customer.CustomerName, EmployeeName = r.Contacter,
                IsAdmin = true, UserState = UserState.IsNormal, LoginId = r.AdminLoginId.Trim(), Password = r.AdminPassword
            };
            Data.Customers.Add(customer);
            Data.Users.Add(admin);
            return new WSCustomerRegResult { Customer = customer, User = Public(admin), Message = Msg("注册成功") };
        }

        public WSLoginResult Login(string customerName, string loginId, string password, WSLoginParams clientInfo)
        {
            EnEMCustomer c = Data.Customers.Find(x => x.CustomerName == customerName);
            EnEMUser u = c == null ? null : Data.Users.Find(x => x.CustomerId == c.AutoId && x.LoginId == loginId);
            string err = c == null ? "学校<" + customerName + ">尚未注册"
                : u == null || u.Password != password ? "登录名或密码错误"
                : c.CustomerState == CustomerState.Disable ? "学校已被禁用"
                : u.UserState != UserState.IsNormal ? "用户已被禁用" : null;
            if (err != null)
                return new WSLoginResult { Message = Msg(err) };
            c.LastLoginTime = u.LastLoginTime = DateTime.Now;
            c.LastLoginId = loginId;
            c.LastLoginClientApp = u.LastLoginClientApp = clientInfo?.ClientAppId;
            Srv.StartSession(u, c, clientInfo?.ClientAppVersion);
            // 客户端版本比 ServerData.xml 的最新版本旧时提示更新
            WSLoginResult_Msg msg = Msg("登录成功");
            Version v;
            if (Version.TryParse(clientInfo?.ClientAppVersion, out v) && v < new Version(Data.ClientUpdate.Version))
            {
                msg.UpdateState = Data.ClientUpdate.IsMust ? UpdateState.IsMust : UpdateState.Suggest;
                msg.URL = Data.ClientUpdate.Url;
            }
            return new WSLoginResult { Customer = c, User = Public(u), Message = msg, AuthorityList = u.IsAdmin ? AdminAuthority : UserAuthority };
        }

        public void Logout() { Srv.EndSession(); }

        public void Offline() { Srv.EndSession(); }

        public void WriteBizLogToServer(int userEventId, long solutionId, bool isSuccessfulEvent, string eventContent)
        {
            Data.Logs.Add(string.Format("{0:s} biz user={1} event={2} sln={3} ok={4} {5}", DateTime.Now, Srv.Current?.User.AutoId, userEventId, solutionId, isSuccessfulEvent, eventContent));
        }

        public void CommitClientException(WSLoginParams clientInfo, long userId, long solutionId, string exceptionMessage, string userDescription)
        {
            Data.Logs.Add(string.Format("{0:s} exception app={1} {2} user={3} sln={4} {5} / {6}", DateTime.Now, clientInfo?.ClientAppId, clientInfo?.ClientAppVersion, userId, solutionId, exceptionMessage, userDescription));
        }

        public EnOnlineUser[] ListOnlineUser()
        {
            var me = Me;
            return Srv.Sessions.Values.Select(s => new EnOnlineUser
            {
                CustomerId = s.Customer.AutoId, UserId = s.User.AutoId, CustomerName = s.Customer.CustomerName, CustomerKind = s.Customer.CustomerKind,
                RegionalismName = s.Customer.RegionalismName, TimeOfRegister = s.Customer.TimeOfRegister, TimeOfLastLogin = s.User.LastLoginTime,
                ClientAppVersion = s.ClientAppVersion, IsAdmin = s.User.IsAdmin, EmployeeName = s.User.EmployeeName
            }).ToArray();
        }

        public KeyTextOfEnEMMessage AddMessage(EnEMMessage value)
        {
            var me = Me;
            EnEMUser to = Data.Users.Find(u => u.AutoId == value.ReceiverUserId);
            if (to == null)
                return new KeyTextOfEnEMMessage { Text = "接收用户不存在" };
            if (string.IsNullOrWhiteSpace(value.Content))
                return new KeyTextOfEnEMMessage { Text = "消息内容不能为空" };
            value.AutoId = Data.NewId();
            value.SenderCustomerId = me.Customer.AutoId;
            value.SenderCustomerName = me.Customer.CustomerName;
            value.SenderUserId = me.User.AutoId;
            value.SenderUserName = me.User.EmployeeName;
            value.ReceiverCustomerId = to.CustomerId;
            value.ReceiverCustomerName = to.CustomerName;
            value.ReceiverUserName = to.EmployeeName;
            value.TimeOfSend = DateTime.Now;
            value.IsReceived = false;
            Data.Messages.Add(value);
            return new KeyTextOfEnEMMessage { Key = value };
        }

        /// <summary>本人发出且对方尚未接收的消息才可改删</summary>
        EnEMMessage OwnUnreceived(EnEMMessage value, out string err)
        {
            EnEMMessage m = Data.Messages.Find(x => x.AutoId == value.AutoId && x.SenderUserId == Me.User.AutoId);
            err = m == null ? "只能修改或删除本人发出的消息" : m.IsReceived ? "消息已被接收，不能修改或删除" : null;
            return err == null ? m : null;
        }

        public KeyTextOfBoolean RemoveMessage(EnEMMessage value)
        {
            string err;
            EnEMMessage m = OwnUnreceived(value, out err);
            if (m != null) Data.Messages.Remove(m);
            return Result(m != null, err);
        }

        public KeyTextOfBoolean ModifyMessageContent(EnEMMessage value)
        {
            string err;
            EnEMMessage m = OwnUnreceived(value, out err);
            if (m != null) m.Content = value.Content;
            return Result(m != null, err);
        }

        public KeyTextOfBoolean ReceiveMessage(EnEMMessage value)
        {
            EnEMMessage m = Data.Messages.Find(x => x.AutoId == value.AutoId && x.ReceiverUserId == Me.User.AutoId);
            if (m == null)
                return Result(false, "不是发给本人的消息");
            m.IsReceived = true;
            m.TimeOfReceive = DateTime.Now;
            return Result(true);
        }

        /// <summary>本人发出或收到的消息，按条件过滤，新的在前</summary>
        public EnEMMessage[] QueryMessage(string where)
        {
            long me = Me.User.AutoId;
            return Filter(Data.Messages.Where(m => m.SenderUserId == me || m.ReceiverUserId == me).OrderByDescending(m => m.AutoId), where).ToArray();
        }

        internal static IEnumerable<T> Filter<T>(IEnumerable<T> items, string where)
        {
            WhereList list = WhereListConvert.StringToList(where);
            if (list == null)
                return items;
            items = new WhereListFilter<T>(list).Query(items);
            return list.MaxResults > 0 ? items.Take(list.MaxResults) : items;
        }

        public DtOtherCustomerInfo GetOtherCustomerInfo(string customerName)
        {
            var me = Me;
            EnEMCustomer c = Data.Customers.Find(x => x.CustomerName == customerName);
            return c == null ? null : new DtOtherCustomerInfo { AutoId = c.AutoId, CustomerName = c.CustomerName };
        }

        public KeyTextOfBoolean AddCustomerMR(EnEMCustomerMR value)
        {
            var me = Me;
            if (!me.User.IsAdmin)
                return Result(false, "只有管理员可以申请修改注册信息");
            value.AutoId = Data.NewId();
            value.CustomerId = me.Customer.AutoId;
            value.TimeOfCommit = DateTime.Now;
            value.IsChecked = false;
            Data.CustomerMRs.Add(value);
            return Result(true, "申请已提交，待审核");
        }

        public KeyTextOfBoolean ModifyUserPassword(string oldPassword, string password)
        {
            EnEMUser u = Me.User;
            if (u.Password != oldPassword)
                return Result(false, "原密码错误");
            if (string.IsNullOrEmpty(password))
                return Result(false, "新密码不能为空");
            u.Password = password;
            return Result(true);
        }

        /// <summary>清除用户保存在服务器上的设置与查询条件：本人或本校管理员可做</summary>
        public KeyTextOfBoolean ResetUserConfig(EnEMUser user)
        {
            var me = Me;
            EnEMUser u = Data.Users.Find(x => x.AutoId == user.AutoId && x.CustomerId == me.Customer.AutoId);
            if (u == null || (u != me.User && !me.User.IsAdmin))
                return Result(false, "无权重置该用户的设置");
            string key = ConfigAndWhereRemService.UserKey(me, u.AutoId.ToString());
            Data.Configs.Remove(key);
            Data.WhereRems.RemoveAll(x => x.UserId == key);
            return Result(true);
        }

        public EnRegionalism[] ListRegionalism()
        {
            return Data.Regions.ToArray();
        }
    }

    public class ConfigAndWhereRemService : ServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new ConfigAndWhereRemSvc(); } }

        /// <summary>设置与条件按学校区分用户</summary>
        internal static string UserKey(Session me, string userId) { return me.Customer.AutoId + "/" + userId; }

        List<ConfigItem> Items(string userId)
        {
            string key = UserKey(Me, userId);
            List<ConfigItem> items;
            if (!Data.Configs.TryGetValue(key, out items))
                Data.Configs[key] = items = new List<ConfigItem>();
            return items;
        }

        public ConfigItem[] ListConfigItems(string userId) { return Items(userId).ToArray(); }

        public string ConfigLoadString(string userId, string section, string key, string defValue, string remark)
        {
            List<ConfigItem> items = Items(userId);
            ConfigItem ci = items.Find(x => x.Section == section && x.Key == key);
            if (ci == null)
                items.Add(ci = new ConfigItem { Section = section, Key = key, Value = defValue, Remark = remark });
            return ci.Value;
        }

        public bool ConfigWriteString(string userId, string section, string key, string value)
        {
            List<ConfigItem> items = Items(userId);
            ConfigItem ci = items.Find(x => x.Section == section && x.Key == key);
            if (ci == null)
                items.Add(ci = new ConfigItem { Section = section, Key = key });
            ci.Value = value;
            return true;
        }

        IEnumerable<EnWhereRemItem> Rems(string userId, string key)
        {
            string user = UserKey(Me, userId);
            return Data.WhereRems.Where(x => x.UserId == user && (key == null || x.Key == key));
        }

        public WhereRemItem[] ListWhereRemItems_User(string userId)
        {
            return Rems(userId, null).Select(x => new WhereRemItem { Key = x.Key, Name = x.Name, IsDefault = x.IsDefault, MaxResultIdx = x.MaxResultIdx, Where = x.Where }).ToArray();
        }

        public Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean SaveWhereRem(EnWhereRemItem value)
        {
            if (string.IsNullOrWhiteSpace(value.Name))
                return new Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean { Text = "条件名称不能为空" };
            EnWhereRemItem old = Rems(value.UserId, value.Key).FirstOrDefault(x => x.Name == value.Name);
            value.AutoId = old == null ? Data.NewId() : old.AutoId;
            value.UserId = UserKey(Me, value.UserId);
            Data.WhereRems.Remove(old);
            Data.WhereRems.Add(value);
            return new Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean { Key = true };
        }

        public void DeleteWhereRem(string userId, string key, string name)
        {
            foreach (EnWhereRemItem x in Rems(userId, key).Where(x => x.Name == name).ToList())
                Data.WhereRems.Remove(x);
        }

        public Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean SetDefaultWhereRem(string userId, string key, string name)
        {
            var items = Rems(userId, key).ToList();
            bool found = items.Exists(x => x.Name == name);
            if (found)
                items.ForEach(x => x.IsDefault = x.Name == name);
            return new Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef.KeyTextOfBoolean { Key = found, Text = found ? null : "条件<" + name + ">不存在" };
        }
    }

    public class SquadArrageService : ServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new SquadArrageSvc(); } }

        public Evrinia.K12Ssm.WSAdapter.SquadArrageRef.KeyTextOfBoolean CanDoSquadArrage(int studentCount, bool isPerfecter)
        {
            string err = !Paid ? UnpaidInfo + "，请访问 " + PayUrl(isPerfecter ? "Perfecter" : "Arrange") : studentCount <= 0 ? "没有要分班的学生" : null;
            return new Evrinia.K12Ssm.WSAdapter.SquadArrageRef.KeyTextOfBoolean { Key = err == null, Text = err };
        }

        byte[] Charge(string op, byte[] values, Func<List<EnASStudent>, string> work)
        {
            var result = new WSDoChargeOPResult { FailToUrl = PayUrl(op), Infomation = UnpaidInfo };
            if (Paid)
            {
                var students = new List<EnASStudent>((IEnumerable<EnASStudent>)ExGZip.DeserializeObject(values));
                result.Infomation = work(students);
                result.IsSuccessful = result.Infomation == null;
                result.FailToUrl = null;
                result.Data = students;
            }
            return ExGZip.SerializerObject(result);
        }

        /// <summary>蛇形编班：按总分从高到低，依次 1..n、n..1 放入各班</summary>
        public byte[] Arrange_GZip(ColumnSchema valueSchemas, EnASSolution config, byte[] values)
        {
            return Charge("Arrange", values, students =>
            {
                int n = config.SquadCount;
                if (n <= 0) return "班级数必须大于0";
                var sorted = students.OrderByDescending(s => s.ScoreTotal).ToList();
                for (int i = 0; i < sorted.Count; i++)
                    sorted[i].Squad = ((i / n) % 2 == 0 ? i % n + 1 : n - i % n).ToString();
                return null;
            });
        }

        /// <summary>完善班级：从人数最多的班把总分最接近该班平均分的学生移到人数最少的班，直到各班人数差不超过1</summary>
        public byte[] Perfecter_GZip(ColumnSchema valueSchemas, EnASSolution config, byte[] values)
        {
            return Charge("Perfecter", values, students =>
            {
                var squads = students.GroupBy(s => s.Squad ?? "").Select(g => g.ToList()).ToList();
                for (int i = squads.Count; i < config.SquadCount; i++)
                    squads.Add(new List<EnASStudent>());
                while (squads.Count > 1)
                {
                    var big = squads.OrderByDescending(g => g.Count).First();
                    var small = squads.OrderBy(g => g.Count).First();
                    if (big.Count - small.Count <= 1) break;
                    double avg = big.Average(s => s.ScoreTotal);
                    var move = big.OrderBy(s => Math.Abs(s.ScoreTotal - avg)).First();
                    big.Remove(move);
                    move.Squad = small.Count > 0 ? small[0].Squad : Enumerable.Range(1, squads.Count).Select(n => n.ToString()).First(n => !students.Exists(s => s.Squad == n));
                    small.Add(move);
                }
                return null;
            });
        }
    }

    public class WebSiteService : ServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new Evrinia.K12Ssm.WSAdapter.WebSiteServiceRef.VCWebSiteServiceSvc(); } }

        /// <summary>学校的云服务地址：即本替身服务器</summary>
        public string GetK12VCWSUrl(string clientAppId, int appKind) { return Srv.BaseUrl; }

        public string GetK12VCClientUpdateUrl(string clientAppId, int appKind) { return Data.ClientUpdate.Url; }
    }
}
