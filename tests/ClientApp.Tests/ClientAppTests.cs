/*
 * Runs the WinForms client end to end against a StandInServer on a free loopback port. Each test
 * builds a fresh instance, so the constructor starts a new server, sets the client id and agency
 * info, and hands the server's address to the program; Dispose stops that server. RunWithUser
 * enters the program's message loop and uses a timer to play scripted steps one at a time,
 * reaching form fields by reflection. OnlineLoginIds opens a second session as "teacher" to read
 * the server's online list. The tests cover good and bad logins, menu entries, switching server
 * address, crash logging, the startup check and heartbeat messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.K12Ssm.ClientCommon;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using Evrinia.K12VC.ClientApp;
using Evrinia.K12VC.ClientUI;
using AgencyInfo = Evrinia.K12VC.ClientUI.AgencyInfo;
using Evrinia.StandIn;
using Xunit;

namespace ClientApp.Tests
{
    /// <summary>
    /// ProgramInit.Main stops a build from source at its release check (it wants methods only the
    /// obfuscated release build has), so each test starts behind it: agency info through
    /// SetAppAgencyInfo, the stand-in's address as the program's argument, then
    /// ClientDispatcher.RunMainFm(). A WinForms timer plays the user's part.
    /// </summary>
    public class ClientAppTests : IDisposable
    {
        /// <summary>
        /// This school name goes into the login form's customer field and into every extra session,
        /// so it must be a customer in ServerData.xml.
        /// </summary>
        const string School = "示范中学";
        readonly StandInServer server;

        public ClientAppTests()
        {
            server = NewServer();
            VCClientAppCommon.Config.ClientAppId = "VCPro";
            // Key true means the agency info was accepted; ProductName is checked later in the
            // main window's title.
            Assert.True(VCClientAppCommon.SetAppAgencyInfo(new AgencyInfo { ProductName = "四维排课软件-专业版", CompanyName = "示例软件有限公司" }).Key);
            // AppPara plays the part of the command-line arguments, and its first entry is the
            // server address the client connects to.
            VCClientAppCommon.AppPara = new[] { server.BaseUrl };
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Binding port 0 lets the OS choose a free port. The listener is stopped so that
        /// StandInServer can bind the same port, and the server loads its data from ServerData.xml
        /// beside the test binaries. The method is internal static so one test can start a second
        /// server.
        /// </summary>
        internal static StandInServer NewServer()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var s = new StandInServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
            s.Start();
            return s;
        }

        /// <summary>
        /// Looks up an instance field by name, public or not; a wrong name makes GetField return
        /// null, so the call fails with an exception.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Runs the program's start with a script of steps; each step is tried on every timer tick
        /// until it returns true. The test fails if the steps don't finish in time.
        /// </summary>
        static void RunWithUser(params Func<bool>[] steps)
        {
            // next is the index of the step being tried. ticks caps the run at 300 ticks of 100
            // ms, about 30 seconds, after which every form is closed so that RunMainFm returns and
            // the final assert fails.
            int next = 0, ticks = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied to a list first, because closing a form removes it from that
                // collection while the loop runs.
                if (++ticks > 300) { timer.Stop(); foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); return; }
                // At most one step runs per tick, and a step that returns false is retried on the
                // next tick, so each step sees the UI after the previous step's effects have been
                // processed.
                if (next < steps.Length && steps[next]()) next++;
            };
            timer.Start();
            // This blocks in the program's message loop; the timer ticks run on this same thread
            // until the last form closes.
            ClientDispatcher.RunMainFm();
            timer.Stop();
            Assert.Equal(steps.Length, next);
        }

        static TForm Open<TForm>() where TForm : Form
        {
            // Returns null until a visible form of that type exists, which lets steps poll by
            // returning false.
            return Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// The returned step waits for the login window, fills in school, login id and password,
        /// and clicks OK once.
        /// </summary>
        static Func<bool> LogIn(string loginId, string password)
        {
            return () =>
            {
                var fm = Open<LoginFm>();
                if (fm == null) return false;
                Field<TextBox>(fm, "CustomerNameTb").Text = School;
                Field<TextBox>(fm, "LoginIdTb").Text = loginId;
                Field<TextBox>(fm, "PasswordTb").Text = password;
                Field<Button>(fm, "OKBtn").PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Signs in as "teacher" on the given server (the test's own server by default), collects
        /// the employee names of online users, then logs out so that this session does not stay
        /// listed.
        /// </summary>
        List<string> OnlineLoginIds(StandInServer at = null)
        {
            var other = new WSAdapterImpl((at ?? server).BaseUrl, 120);
            other.Login(School, "teacher", "teacher", new WSLoginParams { ClientAppId = "VCPro" });
            var ids = other.CustomerAndUserMng.ListOnlineUser().Select(u => u.EmployeeName).ToList();
            other.Logout();
            return ids;
        }

        [Fact]
        public void GoodCredentialsOpenTheMainWindowShowingTheUser_AndClosingLogsOut()
        {
            string title = null;
            List<string> onlineWhileOpen = null;
            RunWithUser(LogIn("admin", "admin"), () =>
            {
                var main = Open<MainFmVCStd>();
                if (main == null) return false;
                title = main.Text;
                // Read while the main window is still open, so the admin session should appear
                // online here.
                onlineWhileOpen = OnlineLoginIds();
                main.Close();
                return true;
            });
            Assert.Contains("四维排课软件-专业版", title);
            Assert.Contains(School, title);
            Assert.Contains("王老师", title);
            Assert.Contains("王老师", onlineWhileOpen);
            // After the main window closes, the client has cleared LoginInfo and the server no
            // longer lists the admin user.
            Assert.Null(VCClientAppCommon.LoginInfo);
            Assert.DoesNotContain("王老师", OnlineLoginIds());
        }

        [Fact]
        public void WrongPasswordKeepsTheLoginDialogWithTheServersMessage()
        {
            string message = null;
            RunWithUser(LogIn("admin", "wrong"), () =>
            {
                var fm = Open<LoginFm>();
                message = Field<Label>(fm, "MessageLab").Text;
                // A message starting with "正在" is an in-progress status, so the step keeps polling
                // until the server's reply replaces it.
                if (message.StartsWith("正在")) return false;
                // Cancel closes the login window, so RunMainFm returns without a main window ever
                // opening.
                Field<Button>(fm, "CancelBtn").PerformClick();
                return true;
            });
            Assert.False(string.IsNullOrEmpty(message));
            Assert.Null(VCClientAppCommon.LoginInfo);
            Assert.Null(Open<MainFmVCStd>());
        }

        [Fact]
        public void EachMenuEntryOpensItsScreen()
        {
            var expected = new Dictionary<string, Type>
            {
                { "修改注册信息", typeof(CustomerInfoModifyFm) },
                { "消息管理", typeof(MessageMngFm) }, { "在线用户", typeof(OnlineUserFm) }
            };
            // Each menu entry adds two steps: one clicks the item, and one waits for the matching
            // form and closes it. opened records the order in which forms were seen.
            var opened = new List<string>();
            var steps = new List<Func<bool>> { LogIn("admin", "admin") };
            foreach (var entry in expected)
            {
                steps.Add(() =>
                {
                    var main = Open<MainFmVCStd>();
                    if (main == null) return false;
                    // Searches the items under every top-level menu; First throws if no item has
                    // that text, which fails the test.
                    var item = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == entry.Key);
                    // The click is posted rather than called. If it opens a modal dialog, a direct
                    // call would block the tick handler until the dialog closed, while posting
                    // lets the tick return so later ticks can find the form.
                    main.BeginInvoke(new MethodInvoker(item.PerformClick));
                    return true;
                });
                steps.Add(() =>
                {
                    // The type must match exactly, so a visible subclass of the expected form does
                    // not count.
                    var fm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == entry.Value && f.Visible);
                    if (fm == null) return false;
                    opened.Add(entry.Key);
                    fm.Close();
                    return true;
                });
            }
            // The main window is closed last so that RunMainFm returns and the assert on opened
            // can run.
            steps.Add(() => { Open<MainFmVCStd>().Close(); return true; });
            RunWithUser(steps.ToArray());
            Assert.Equal(expected.Keys, opened);
        }
    
        [Fact]
        public void ServerAddressChangedInTheLoginWindowIsWhereTheLoginGoes()
        {
            List<string> menu = null, onlineHere = null, onlineThere = null;
            using (var second = NewServer())
            {
                RunWithUser(() =>
                {
                    var fm = Open<LoginFm>();
                    // The button is found by its text among the login form's own controls; a form
                    // without it keeps the step waiting.
                    var btn = fm == null ? null : fm.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "服务器地址");
                    if (btn == null) return false;
                    fm.BeginInvoke(new MethodInvoker(btn.PerformClick));
                    return true;
                }, () =>
                {
                    var fm = Open<WSUrlViewFm>();
                    if (fm == null) return false;
                    fm.BeginInvoke(new MethodInvoker(Field<Button>(fm, "SettingBtn").PerformClick));
                    return true;
                }, () =>
                {
                    var fm = Open<WSUrlConfigFm>();
                    if (fm == null) return false;
                    // The address field is pointed at the second server, so the following login
                    // should go there rather than to the test's own server.
                    Field<TextBox>(fm, "ASUrlTb").Text = second.BaseUrl;
                    Field<Button>(fm, "OkBtn").PerformClick();
                    return true;
                }, () =>
                {
                    // Waits until the config dialog has closed before confirming the view dialog
                    // beneath it.
                    if (Open<WSUrlConfigFm>() != null) return false;
                    Field<Button>(Open<WSUrlViewFm>(), "OkBtn").PerformClick();
                    return true;
                }, () => Open<WSUrlViewFm>() == null && LogIn("admin", "admin")(), () =>
                {
                    var main = Open<MainFmVCStd>();
                    if (main == null) return false;
                    menu = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text).ToList();
                    onlineHere = OnlineLoginIds();
                    onlineThere = OnlineLoginIds(second);
                    main.Close();
                    return true;
                });
            }
            // The user is online only on the second server, so the login used the changed address;
            // the menu must also not offer the address setting once signed in.
            Assert.Contains("王老师", onlineThere);
            Assert.DoesNotContain("王老师", onlineHere);
            Assert.DoesNotContain("服务器地址", menu);
        }

        [Fact]
        public void ACrashAfterStartIsWrittenToTheLogBesideTheProgram()
        {
            // WinFmAppInit reads the program's own Evrinia.K12VC.ClientApp.exe.config, copied here beside the program.
            VCClientAppCommon.WinFmAppInit("1.0");
            // Closes every form on each tick, so any dialog the exception handler shows is
            // dismissed and the call below returns.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            // A new Guid makes the message unique, so finding it in the log proves this run wrote
            // it.
            var what = "崩溃 " + Guid.NewGuid();
            ClientExceptionMng.Application_ThreadException(null, new System.Threading.ThreadExceptionEventArgs(new InvalidOperationException(what)));
            timer.Stop();
            // FileShare.ReadWrite lets the log be opened even if the logger still holds it open
            // for writing.
            var file = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Evrinia.K12VC.ClientApp.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using (var r = new StreamReader(file))
                Assert.Contains(what, r.ReadToEnd());
        }

        [Fact]
        public void ProgramInitOnThisBuildStopsAtTheReleaseCheck()
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 100 };
            // Records the type name of every form that appears and closes it, so ProgramInit.Main
            // returns.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    seen.Add(f.GetType().Name);
                    f.Close();
                }
            };
            timer.Start();
            ProgramInit.Main();
            timer.Stop();
            Assert.NotEmpty(seen);                       // the message box
            Assert.DoesNotContain("LoginFm", seen);
            Assert.DoesNotContain("AgencyFlashFm", seen);
            Assert.Null(VCClientAppCommon.LoginInfo);
        }
    
        [Fact]
        public void HeartbeatsUnreadCountOpensAChatWithTheSender()
        {
            MessageReceiveFm chat = null;
            RunWithUser(LogIn("admin", "admin"), () =>
            {
                if (Open<MainFmVCStd>() == null) return false;
                // The teacher session signs in, sends the admin a message and logs out; the admin
                // client then learns of the unread message through its heartbeat.
                var teacher = new WSAdapterImpl(server.BaseUrl, 120);
                var t = teacher.Login(School, "teacher", "teacher", new WSLoginParams { ClientAppId = "VCPro" }).User;
                var admin = VCClientAppCommon.LoginInfo.User;
                Assert.True(teacher.CustomerAndUserMng.AddMessage(new EnEMMessage
                {
                    SenderUserId = t.AutoId, SenderCustomerId = t.CustomerId, SenderUserName = t.EmployeeName,
                    ReceiverUserId = admin.AutoId, ReceiverCustomerId = admin.CustomerId, ReceiverUserName = admin.EmployeeName, Content = "下午开会"
                }).Key != null);
                teacher.Logout();
                // A heartbeat is forced here instead of waiting for the periodic one, so the next
                // step can wait for the chat window.
                SsmClientCommon.WSAdapter.DoHeartbeat();
                return true;
            }, () =>
            {
                chat = Open<MessageReceiveFm>();
                if (chat == null) return false;
                Open<MainFmVCStd>().Close();
                return true;
            });
            // The teacher account's employee name is "李老师", so the chat must be opened with the
            // sender.
            Assert.Equal("李老师", chat.TargetUser.EmployeeName);
        }
    }
}
