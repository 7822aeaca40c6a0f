using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evrinia.K12Ssm.ClientCommon;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.Model.K12SsmCommon;
using Evrinia.K12Ssm.WSAdapter;
using Evrinia.StandIn;
using log4net;
using log4net.Appender;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Criterion.WinFormControl;
using Xunit;
using EnClientAppInfo = Evrinia.K12VC.Model.EnClientAppInfo;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientCommon.Tests
{
    /// <summary>Each test runs the stand-in server in-process on a free loopback port, with fresh state, and points the hub at it.</summary>
    public class ClientCommonTests : IDisposable
    {
        /// <summary>
        /// School name used for every login and lookup; GetOtherCustomerInfo finds it with AutoId
        /// 1.
        /// </summary>
        const string School = "示范中学";
        /// <summary>
        /// Server user ids: receivers for Send, keys of MessageReceiveFmDict, and the "user=2"
        /// expected in a sent error report.
        /// </summary>
        const long Admin = 2, Teacher = 3;
        readonly StandInServer server;
        /// <summary>
        /// Installed as SsmClientCommon.UserEnv, so logging in through env is the session that
        /// every form uses.
        /// </summary>
        readonly UserEnvironmentImpl env = new UserEnvironmentImpl();
        /// <summary>
        /// Adapters made by TeacherClient, kept so Dispose can log each out before the server
        /// stops.
        /// </summary>
        readonly List<WSAdapterImpl> others = new List<WSAdapterImpl>();

        public ClientCommonTests()
        {
            server = new StandInServer(FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
            server.Start();
            SsmClientCommon.WSUrl = new WSUrl { Source = "test", Url = server.BaseUrl };
            // Heartbeat span of 120 here; WSUrlViewFm's test replaces this adapter with one of 60
            // to check the span survives a rebuild.
            SsmClientCommon.WSAdapter = new WSAdapterImpl(server.BaseUrl, 120);
            // ClientAppId "VC4" is what the server records as a school's last login app after
            // registration.
            SsmClientCommon.ClientAppInfo = new EnClientAppInfo { ClientAppId = "VC4", ClientAppVersion = "4.2", ClientHostName = "host", ClientOSVersion = Environment.OSVersion.VersionString };
            SsmClientCommon.ClientAppConfig = new ConfigImpl_Memory();
            SsmClientCommon.UserEnv = env;
        }

        public void Dispose()
        {
            // ToList copies OpenForms because closing removes forms from it; DialogResult is set
            // to Cancel first so a form left at OK is not closed as accepted.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.DialogResult = DialogResult.Cancel; f.Close(); f.Dispose(); }
            // Static and keyed by sender id, so without clearing, the next test would find this
            // test's disposed chat windows.
            SsmWinFmApp.MessageReceiveFmDict.Clear();
            // Sessions end before server.Dispose so the logout calls still reach a running server.
            env.Logout();
            foreach (var o in others) o.Logout();
            server.Dispose();
        }

        static int FreePort()
        {
            // Port 0 makes the OS pick a free port; stopping the listener frees it for the caller,
            // and tests also use it as an address where nothing listens.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            try { return ((IPEndPoint)l.LocalEndpoint).Port; } finally { l.Stop(); }
        }

        /// <summary>
        /// User name doubles as password; a repeated call replaces the session, which tests use to
        /// reread data from the server.
        /// </summary>
        void Login(string user = "admin") { Assert.NotNull(env.Login(School, user, user).User); }

        /// <summary>A second client, logged in as the teacher through its own adapter.</summary>
        WSAdapterImpl TeacherClient()
        {
            var t = new WSAdapterImpl(server.BaseUrl, 120);
            Assert.NotNull(t.Login(School, "teacher", "teacher", new WSLoginParams { ClientAppId = "VC4" }).User);
            others.Add(t);
            return t;
        }

        /// <summary>
        /// Returns the new message's server id, taken from the key of AddMessage's result.
        /// </summary>
        static long Send(WSAdapterImpl from, long to, string text) => from.CustomerAndUserMng.AddMessage(new EnEMMessage { ReceiverUserId = to, Content = text }).Key.AutoId;

        /// <summary>
        /// Designer controls are private fields; GetField finds only fields declared on o's runtime
        /// type, otherwise GetValue is called on null and throws.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Invokes a private handler with a null sender and e or EventArgs.Empty; the name must not
        /// be overloaded or GetMethod throws AmbiguousMatchException.
        /// </summary>
        static void Call(object o, string name, EventArgs e = null) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, e ?? EventArgs.Empty });

        /// <summary>
        /// Show runs the form's Load, so controls hold server data before the test reads them.
        /// </summary>
        static T Open<T>() where T : Form, new() { var f = new T(); f.Show(); return f; }

        /// <summary>
        /// Moves the current cell to the first row whose bound item passes pick, so the form's
        /// selection handlers run as after a click.
        /// </summary>
        static void Select<T>(DataGridView grid, Func<T, bool> pick)
        {
            // First throws if no row matches, failing the test instead of selecting nothing.
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => pick((T)r.DataBoundItem));
            // CurrentCell must be a visible cell, hence the first visible one rather than
            // Cells[0].
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        /// <summary>
        /// Bound items in grid order; Single() on the result checks a filter left exactly one row.
        /// </summary>
        static List<T> Rows<T>(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();

        /// <summary>Runs act; a timer in the modal loop hands each modal window to answer (default: closes it).
        /// Returns the message-box texts and other windows' titles, in order.</summary>
        static List<string> Modals(Action act, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var done = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread's message loop, which keeps pumping inside a
            // modal dialog's nested loop, so it reaches dialogs opened during act.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // done.Add is false for a form already handled, so a dialog still closing on
                    // the next tick is not recorded or answered twice.
                    if (!f.Modal || !f.Visible || !done.Add(f)) continue;
                    // A form with a private msgbox_text field counts as a message box: its text is
                    // recorded and it is always closed, never passed to answer.
                    var msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    if (msg == null && answer != null) answer(f); else f.Close();
                }
            };
            timer.Start();
            // The timer is disposed even if act throws, so it never touches later tests' forms.
            try { act(); } finally { timer.Dispose(); }
            return seen;
        }

        [Fact]
        public void WSUrlConfigFm_TestsTheAddress_AndLooksItUpAtThePortal()
        {
            K12EMWebSite.HomeSite = server.BaseUrl;
            // A free port with nothing listening, so the first connection test fails.
            var fm = new WSUrlConfigFm { WSUrl = "http://127.0.0.1:" + FreePort() + "/" };
            fm.Show();
            // Single() also asserts exactly one box appeared.
            Assert.StartsWith("连接失败", Modals(() => Call(fm, "TestBtn_Click")).Single());
            Call(fm, "WSUrlQueryBtn_Click");
            Assert.Equal(server.BaseUrl, Field<TextBox>(fm, "ASUrlTb").Text);
            Assert.Equal(new[] { "连接成功" }, Modals(() => Call(fm, "TestBtn_Click")));
        }

        [Fact]
        public void WSUrlViewFm_SetsTheAddress_AndRebuildsTheAdapter()
        {
            // Starting from an unreachable address makes the null Key below prove the later
            // success comes from the dialog's change.
            SsmClientCommon.WSUrl = new WSUrl { Source = "params", Url = "http://127.0.0.1:" + FreePort() + "/" };
            SsmClientCommon.WSAdapter = new WSAdapterImpl(SsmClientCommon.WSUrl.Url, 60);
            Assert.Null(SsmClientCommon.TryGetServiceInfo().Key);
            var fm = Open<WSUrlViewFm>();
            // answer fills the settings dialog and sets OK, which ends its modal loop as accepted.
            Modals(() => Call(fm, "SettingBtn_Click"), dlg =>
            {
                Field<TextBox>(dlg, "ASUrlTb").Text = server.BaseUrl;
                dlg.DialogResult = DialogResult.OK;
            });
            Assert.Equal("UserConfig", SsmClientCommon.WSUrl.Source);
            Assert.Equal(server.BaseUrl, Field<TextBox>(fm, "UrlTb").Text);
            // The rebuilt adapter keeps the 60 of the adapter it replaced.
            Assert.Equal(60, SsmClientCommon.WSAdapter.HeartbeatSpan);
            Assert.Equal("4.2.0", SsmClientCommon.TryGetServiceInfo().Key.ServiceVersion);
        }

        [Fact]
        public void RegionalismSltFm_ShowsTheRegionTree_FindsByName_F3FindsTheNext()
        {
            var fm = Open<RegionalismSltFm>();
            var tree = Field<TreeView>(fm, "RegionalismTree");
            Assert.Equal(new[] { "北京市", "上海市" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("海淀区", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            // Typing selects the first match in tree order; for "区" that is the municipal district
            // node, and F3 moves on to 海淀区.
            Field<ToolStripTextBox>(fm, "FindItemTb").Text = "区";
            Assert.Equal("北京市市辖区", ((EnRegionalism)tree.SelectedNode.Tag).FullName);
            Call(fm, "RegionalismSltFm_KeyDown", new KeyEventArgs(Keys.F3));
            Assert.Equal("海淀区", tree.SelectedNode.Text);
            fm.DialogResult = DialogResult.OK;
            // The closing handler with OK stores the selected region, so SltValue carries its
            // code.
            Call(fm, "RegionalismSltFm_FormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal("110108", fm.SltValue.Code);
        }

        [Fact]
        public void MessageMngFm_Filters_KeepsSavedConditionsOnTheServer_DeletesOwnUnreceived()
        {
            Send(TeacherClient(), Admin, "来自李老师");
            Login();
            long mine = Send(SsmClientCommon.WSAdapter, Teacher, "给李老师");
            var fm = Open<MessageMngFm>();
            var grid = Field<DataGridView>(fm, "MainGrid");
            var panel = Field<WhereEdit>(fm, "whereControlPanel1");
            panel.QuerySleep = 0;
            // Two rows: one message each way between admin and teacher.
            Assert.Equal(2, grid.Rows.Count);

            // filter by sender name, and keep the condition on the server
            Field<TextBox>(Field<WhereCtlString>(fm, "whereCtlString3"), "ValueTb").Text = "李";
            panel.DoQuery();
            Assert.Equal("来自李老师", Rows<EnEMMessage>(grid).Single().Content);
            // Saving opens a naming dialog; the name given is stored in the server's WhereRems.
            Modals(() => Call(panel, "SaveTs_Click"), dlg =>
            {
                Field<TextBox>(dlg, "ValueTb").Text = "李老师来信";
                dlg.DialogResult = DialogResult.OK;
            });
            Assert.Equal("李老师来信", server.Data.WhereRems.Single().Name);
            // A new login and a new form show the condition comes back from the server, not from
            // the first form.
            Login();
            var fm2 = Open<MessageMngFm>();
            var saved = Field<ToolStripComboBox>(Field<WhereEdit>(fm2, "whereControlPanel1"), "WhereCb").Items.Cast<WhereRemItem>();
            Assert.Equal("李老师来信", saved.Single().Name);
            fm2.Close();

            // only one's own unreceived message can be deleted
            Field<TextBox>(Field<WhereCtlString>(fm, "whereCtlString3"), "ValueTb").Text = "";
            panel.DoQuery();
            // The teacher's message to admin: not one's own, so Delete stays disabled.
            Select<EnEMMessage>(grid, m => m.AutoId != mine);
            Assert.False(Field<ToolStripButton>(fm, "DeleteTs").Enabled);
            // Admin's own message, still unreceived by the teacher, so Delete is enabled.
            Select<EnEMMessage>(grid, m => m.AutoId == mine);
            Assert.True(Field<ToolStripButton>(fm, "DeleteTs").Enabled);
            Call(fm, "DeleteTs_Click");
            Assert.DoesNotContain(server.Data.Messages, m => m.AutoId == mine);
            // After deleting, the grid reloads and holds only the teacher's message.
            Assert.Equal("来自李老师", Rows<EnEMMessage>(grid).Single().Content);
        }

        [Fact]
        public void MessageReceiveFm_ShowsTheHistory_Sends_AndMarksReceived()
        {
            var teacher = TeacherClient();
            Send(teacher, Admin, "第一条");
            Login();
            // TargetUser is set before Show so loading fetches the history with that user; loading
            // marks the shown messages received.
            var fm = new MessageReceiveFm { TargetUser = new EnOnlineUser { UserId = Teacher, CustomerId = 1, CustomerName = School, EmployeeName = "李老师" } };
            fm.Show();
            var content = Field<TextBox>(fm, "ContentTb");
            Assert.Contains("第一条", content.Text);
            Assert.True(server.Data.Messages.Single().IsReceived);

            Field<TextBox>(fm, "ResponseTb").Text = "收到";
            Call(fm, "SendBtn_Click");
            // Own replies appear under "本人" followed by CRLF.
            Assert.Contains("本人\r\n收到", content.Text);
            Assert.Equal(Teacher, server.Data.Messages.Last().ReceiverUserId);

            Send(teacher, Admin, "第二条");
            // RefreshNewMsg appends only new messages, each followed by a blank line, and marks
            // them received.
            fm.RefreshNewMsg();
            Assert.EndsWith("第二条\r\n\r\n", content.Text);
            Assert.All(server.Data.Messages.Where(m => m.ReceiverUserId == Admin), m => Assert.True(m.IsReceived));
        }

        [Fact]
        public void OnlineUserFm_ListsOnlineUsers_AndOpensOneChatPerUser()
        {
            TeacherClient();
            Login();
            var fm = Open<OnlineUserFm>();
            var grid = Field<DataGridView>(fm, "MainGrid");
            // Sorted so the check does not depend on the grid's order.
            Assert.Equal(new[] { "本人", "李老师" }, Rows<EnOnlineUser>(grid).Select(u => u.EmployeeName).OrderBy(n => n));
            Select<EnOnlineUser>(grid, u => u.UserId == Admin);
            // Chatting with oneself is not offered.
            Assert.False(Field<ToolStripButton>(fm, "PublishTs").Enabled);
            Select<EnOnlineUser>(grid, u => u.UserId == Teacher);
            Assert.True(Field<ToolStripButton>(fm, "PublishTs").Enabled);

            Call(fm, "PublishTs_Click");
            // A second click must reuse the chat window, leaving one dictionary entry.
            Call(fm, "PublishTs_Click");
            var chat = SsmWinFmApp.MessageReceiveFmDict.Values.Single();
            Field<TextBox>(chat, "ResponseTb").Text = "你好";
            Call(chat, "SendBtn_Click");
            Assert.Equal("你好", server.Data.Messages.Single(m => m.ReceiverUserId == Teacher).Content);
        }

        [Fact]
        public void CustomerInfoModifyFm_SendsAChangedRequest()
        {
            Login();
            var fm = Open<CustomerInfoModifyFm>();
            Assert.Equal(School, Field<TextBox>(fm, "CustomerNameTb").Text);
            Field<TextBox>(fm, "ContacterTelephoneTb").Text = "010-62345678";
            fm.DialogResult = DialogResult.OK;
            var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // With OK, the closing handler submits the request and reports success; e.Cancel stays
            // false so the form closes.
            Assert.StartsWith("用户信息修改请求成功提交", Modals(() => Call(fm, "ModifyUserInfoFm_FormClosing", e)).Single());
            Assert.False(e.Cancel);
            Assert.Equal("010-62345678", server.Data.CustomerMRs.Single().ContacterTelephone);
        }

        [Fact]
        public void ThreadException_WhileOnline_LogsAndSendsTheReport()
        {
            Login();
            var log = new MemoryAppender();
            // The MemoryAppender captures what the exception handler logs; ClientAppLog is reset
            // in finally so later tests do not log into it.
            log4net.Config.BasicConfigurator.Configure(LogManager.GetRepository(GetType().Assembly), log);
            SsmClientCommon.ClientAppLog = LogManager.GetLogger(GetType());
            try
            {
                // While online the handler shows a report dialog; answer adds a description and
                // presses Send, which posts the report to the server's Logs.
                var shown = Modals(() => SsmWinFmApp.Application_ThreadException(null, new ThreadExceptionEventArgs(new InvalidOperationException("坏了"))), dlg =>
                {
                    Field<TextBox>(dlg, "DescriptionTb").Text = "点了保存";
                    Field<Button>(dlg, "SendBtn").PerformClick();
                });
                Assert.Equal(new[] { "软件出错" }, shown);
            }
            finally { SsmClientCommon.ClientAppLog = null; }
            // The logged line names the logged-in user as school and role.
            Assert.Contains("LoginUser: 示范中学.管理员", log.GetEvents().Single().RenderedMessage);
            var sent = server.Data.Logs.Single();
            Assert.Contains("坏了", sent);
            Assert.Contains("点了保存", sent);
            Assert.Contains("user=2", sent);
        }

        [Fact]
        public void UnhandledException_WhileOffline_AsksToReconnect()
        {
            // With no login the handler offers to reconnect instead of sending a report, so Logs
            // stays empty.
            var shown = Modals(() => SsmWinFmApp.CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(new Exception("x"), false)));
            Assert.Contains("尝试重新连接服务器", shown.Single());
            Assert.Empty(server.Data.Logs);
        }

        [Fact]
        public void ShowMessage_OpensOneChatPerSender_AndRefreshesAnOpenOne()
        {
            var teacher = TeacherClient();
            Send(teacher, Admin, "一");
            Send(teacher, Admin, "二");
            Login();
            // Opens one chat per sender with unread messages, keyed by sender id.
            SsmWinFmApp.ShowMessage();
            var chat = SsmWinFmApp.MessageReceiveFmDict[Teacher];
            Assert.Equal("与 示范中学 李老师 聊天", chat.Text);
            Send(teacher, Admin, "三");
            // A second call refreshes the open chat instead of adding another.
            SsmWinFmApp.ShowMessage();
            Assert.Same(chat, SsmWinFmApp.MessageReceiveFmDict.Values.Single());
            Assert.Contains("二\r\n\r\n", Field<TextBox>(chat, "ContentTb").Text);
            Assert.EndsWith("三\r\n\r\n", Field<TextBox>(chat, "ContentTb").Text);
        }

        [Fact]
        public void LoadUrlParas_TakesTheServerAddressFromTheArguments()
        {
            // Surrounding spaces are trimmed while the URL's case is kept; the source becomes
            // "params".
            SsmWinFmApp.LoadUrlParas(new[] { " url=HTTP://127.0.0.1:9/svc/ " });
            Assert.Equal("params", SsmClientCommon.WSUrl.Source);
            Assert.Equal("HTTP://127.0.0.1:9/svc/", SsmClientCommon.WSUrl.Url);
        }

        [Fact]
        public void UpdateClientApp_StartsTheUpdaterBesideTheProgram()
        {
            // a small program in the test folder calls UpdateClientApp; a fake UpdateClient.exe beside it records its arguments
            string dir = AppDomain.CurrentDomain.BaseDirectory, args = Path.Combine(dir, "UpdateClient.args");
            File.Delete(args);
            // The fake updater is a shell script writing its arguments beside itself; chmod makes
            // it executable so it can be started directly.
            File.WriteAllText(Path.Combine(dir, "UpdateClient.exe"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/UpdateClient.args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(dir, "UpdateClient.exe") + "\"").WaitForExit();
            var cp = new System.CodeDom.Compiler.CompilerParameters(new[] { "System.Windows.Forms.dll", Path.Combine(dir, "Evrinia.K12Ssm.ClientCommon.dll"), Path.Combine(dir, "Evrinia.K12VC.Model.dll") }, Path.Combine(dir, "UpdateHost.exe")) { GenerateExecutable = true };
            // The host sets only ClientOSVersion before calling UpdateClientApp with the URL from
            // its arguments.
            var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(cp, @"static class P { static void Main(string[] a) {
                Evrinia.K12Ssm.ClientCommon.SsmClientCommon.ClientAppInfo = new Evrinia.K12VC.Model.EnClientAppInfo { ClientOSVersion = ""Unix"" };
                Evrinia.K12Ssm.ClientCommon.SsmWinFmApp.UpdateClientApp(a[0]); } }");
            Assert.False(built.Errors.HasErrors);
            System.Diagnostics.Process.Start("mono", "\"" + cp.OutputAssembly + "\" http://127.0.0.1:9/update/").WaitForExit();
            // The updater is started without waiting, so this polls for its output up to 100 × 50
            // ms = 5 s.
            for (int i = 0; i < 100 && !File.Exists(args); i++) Thread.Sleep(50);
            // The arguments are the calling program's file name then the URL; Trim drops echo's
            // newline.
            Assert.Equal("UpdateHost.exe http://127.0.0.1:9/update/", File.ReadAllText(args).Trim());
        }

        [Fact]
        public void Login_KeepsTheSession_AndTheUsersSettingsOnTheServer()
        {
            // A wrong password returns no user, the server's message, and leaves LoginInfo null.
            var failed = env.Login(School, "admin", "wrong");
            Assert.Null(failed.User);
            Assert.Equal("登录名或密码错误", failed.Message.Content);
            Assert.Null(env.LoginInfo);
            Login();
            Assert.Equal("王老师", env.LoginInfo.User.EmployeeName);
            Assert.Contains(9999, env.LoginInfo.AuthorityList);
            // After a new login the value reads back, so user settings live on the server.
            Assert.True(env.UserConfig.WriteString("S", "K", "v", null));
            Login();
            Assert.Equal("v", env.UserConfig.ReadString("S", "K", null));
        }

        [Fact]
        public void Offline_KeepsTheLoginButLeavesTheServer()
        {
            Login();
            // Offline keeps LoginInfo locally while the server no longer counts the user online.
            env.Offline();
            Assert.NotNull(env.LoginInfo);
            Assert.False(SsmClientCommon.TryGetServiceInfo().Key.YouAreOnline);
        }

        [Fact]
        public void TryReLogin_ComesBackOnline_OrSaysWhyNot()
        {
            // Before any login, re-login fails with a non-empty reason.
            var never = env.TryReLogin();
            Assert.False(never.Key);
            Assert.False(string.IsNullOrEmpty(never.Text));
            Login();
            env.Offline();
            Assert.True(env.TryReLogin().Key);
            Assert.True(SsmClientCommon.TryGetServiceInfo().Key.YouAreOnline);
        }

        [Fact]
        public void Logout_ClearsTheSession()
        {
            Login();
            env.Logout();
            Assert.Null(env.LoginInfo);
            // Logout drops UserConfig along with LoginInfo.
            Assert.Null(env.UserConfig);
            Assert.False(SsmClientCommon.TryGetServiceInfo().Key.YouAreOnline);
        }

        [Fact]
        public void RegisterNewCustomer_RegistersASchool()
        {
            var reg = new WSCustomerRegEntity { CustomerName = "新华小学", CustomerKind = CustomerKind.K1to6, CustomerAreaId = 11, AdminLoginId = "boss", AdminPassword = "pw", Contacter = "张老师" };
            Assert.True(env.RegisterNewCustomer(reg).User.IsAdmin);
            // A second registration under the same name is refused with a message instead of a
            // user.
            Assert.Equal("学校<新华小学>已注册", env.RegisterNewCustomer(reg).Message.Content);
            Assert.Equal("VC4", server.Data.Customers.Last().LastLoginClientApp);
            Assert.NotNull(env.Login("新华小学", "boss", "pw").User);
        }

        [Fact]
        public void ModifyUserPassword_ChangesThePassword()
        {
            Login();
            // A wrong old password is refused with text; the right one returns Key true and the
            // new password logs in.
            Assert.Equal("原密码错误", env.ModifyUserPassword("bad", "new").Text);
            Assert.True(env.ModifyUserPassword("admin", "new").Key);
            Assert.NotNull(env.Login(School, "admin", "new").User);
        }

        [Fact]
        public void ResetUserConfig_ClearsTheSettingsOnTheServer()
        {
            Login();
            env.UserConfig.WriteString("S", "K", "v", null);
            // After a reset and new login the earlier setting reads back as null.
            Assert.True(env.ResetUserConfig().Key);
            Login();
            Assert.Null(env.UserConfig.ReadString("S", "K", null));
        }

        [Fact]
        public void GetOtherCustomerInfo_FindsASchoolByName()
        {
            Login();
            Assert.Equal(1, env.GetOtherCustomerInfo(School).AutoId);
            // An unknown school name gives null.
            Assert.Null(env.GetOtherCustomerInfo("无此学校"));
        }

        [Fact]
        public void UnchangedRegistrationRequest_IsRefused_ARemarkAloneIsNoChange()
        {
            Login();
            var fm = Open<CustomerInfoModifyFm>();
            // Only the remark changes, which counts as no change: a box appears, e.Cancel keeps
            // the form open and nothing is stored.
            Field<TextBox>(fm, "RemarkTb").Text = "只改备注";
            fm.DialogResult = DialogResult.OK;
            var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Assert.Equal(new[] { "没有信息被修改" }, Modals(() => Call(fm, "ModifyUserInfoFm_FormClosing", e)));
            Assert.True(e.Cancel);
            Assert.Empty(server.Data.CustomerMRs);
        }

        [Fact]
        public void MessageToYourself_ShowsTheSenderAsSelf_AndCanBeDeleted()
        {
            Login();
            Send(SsmClientCommon.WSAdapter, Admin, "备忘");
            var fm = Open<MessageMngFm>();
            var msg = Rows<EnEMMessage>(Field<DataGridView>(fm, "MainGrid")).Single();
            // A message to oneself shows the sender as "本人" and the receiver by employee name, and
            // stays deletable.
            Assert.Equal("本人", msg.SenderUserName);
            Assert.Equal("王老师", msg.ReceiverUserName);
            Assert.True(Field<ToolStripButton>(fm, "DeleteTs").Enabled);
        }

        [Fact]
        public void PinyinInitials_FindARegion()
        {
            var fm = Open<RegionalismSltFm>();
            // Pinyin initials match region names too: "hd" selects 海淀区.
            Field<ToolStripTextBox>(fm, "FindItemTb").Text = "hd";
            Assert.Equal("海淀区", Field<TreeView>(fm, "RegionalismTree").SelectedNode.Text);
        }
    }
}
