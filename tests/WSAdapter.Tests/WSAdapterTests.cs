/*
 * Drives WSAdapterImpl against a StandInServer that each test starts on a free loopback port, so
 * every test begins from the state loaded out of ServerData.xml. The constructor starts the server
 * and points the adapter at its BaseUrl; Dispose logs out, ignoring any error, then disposes the
 * server. Most tests log in first through the Login helper as the school's admin, then work one
 * area: service checks, registration and login, sessions, stored settings and saved conditions,
 * messages between two adapters, class arrangement and its payment check, timetable solutions and
 * course selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Evrinia.K12SA.Model;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using EnVCSolution = Evrinia.K12VC.Model.EnVCSolution;
using EnVCSolutionCfg = Evrinia.K12VC.Model.EnVCSolutionCfg;
using EnXK_Group = Evrinia.K12VC.Model.EnXK_Group;
using EnXK_Lesson = Evrinia.K12VC.Model.EnXK_Lesson;
using EnXK_Student = Evrinia.K12VC.Model.EnXK_Student;
using Evrinia.StandIn;
using TorsaRen.Framework.Criterion;
using Xunit;

namespace WSAdapter.Tests
{
    /// <summary>Each test runs the stand-in server in-process on a free loopback port, with fresh state.</summary>
    public class WSAdapterTests : IDisposable
    {
        /// <summary>
        /// Every login in these tests names this school unless it registers its own.
        /// </summary>
        const string School = "示范中学";
        readonly StandInServer server;
        readonly WSAdapterImpl ws;

        public WSAdapterTests()
        {
            // The server loads its accounts and data from ServerData.xml in the test output
            // folder.
            server = new StandInServer(FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml"));
            server.Start();
            ws = new WSAdapterImpl(server.BaseUrl, 120);
        }

        public void Dispose()
        {
            // The catch lets server.Dispose run even when Logout fails.
            try { ws.Logout(); } catch { }
            server.Dispose();
        }

        /// <summary>
        /// Port 0 has the system pick an unused port; stopping the listener releases it for the
        /// server to bind.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static WSLoginParams Client()
        {
            return new WSLoginParams { LoginKind = LoginKind.General, ClientAppId = "VC", ClientAppVersion = "4.2" };
        }

        WSLoginResult Login(WSAdapterImpl adapter = null, string loginId = "admin", string password = "admin")
        {
            // Uses the class adapter and the admin account unless a test passes others.
            return (adapter ?? ws).Login(School, loginId, password, Client());
        }

        [Fact]
        public void TestService_ok_and_refused_address_reported()
        {
            Assert.True(WSAdapterImpl.TestService(server.BaseUrl).Key);
            // Nothing listens on a fresh free port, so the connection is refused and TestService
            // returns false with a message in Text instead of throwing.
            var refused = WSAdapterImpl.TestService("http://127.0.0.1:" + FreePort() + "/");
            Assert.False(refused.Key);
            Assert.False(string.IsNullOrEmpty(refused.Text));
        }

        [Fact]
        public void TestService_refuses_a_directory_the_server_does_not_serve()
        {
            // The host answers, but a directory it does not serve still makes TestService return
            // false.
            Assert.False(WSAdapterImpl.TestService(server.BaseUrl + "nothere/x/").Key);
        }

        [Fact]
        public void RegisterSchool_then_login_with_its_admin()
        {
            var reg = new WSCustomerRegEntity { CustomerName = "新华小学", CustomerKind = CustomerKind.K1to6, CustomerAreaId = 21, AdminLoginId = "boss", AdminPassword = "pw", Contacter = "张老师" };
            // Registering creates the school in TryOut state with an admin user.
            var res = ws.RegisterNewCustomer(reg, Client());
            Assert.True(res.User.IsAdmin);
            Assert.Equal(CustomerState.TryOut, res.Customer.CustomerState);
            Assert.Null(ws.RegisterNewCustomer(reg, Client()).User); // a name registers once

            var login = ws.Login("新华小学", "boss", "pw", Client());
            Assert.Equal("boss", login.User.LoginId);
            // A successful login sets InOnline.
            Assert.True(ws.InOnline);
        }

        [Fact]
        public void Login_wrong_password_refused_with_server_message()
        {
            var res = Login(password: "wrong");
            Assert.Null(res.User);
            // The refusal text comes from the server's answer.
            Assert.Equal("登录名或密码错误", res.Message.Content);
            Assert.False(ws.InOnline);
        }

        [Fact]
        public void Session_online_after_login_and_not_after_logout()
        {
            // Before any login the server reports this adapter as not online.
            Assert.False(ws.GetServiceInfo().YouAreOnline);
            Assert.NotNull(Login().User);
            Assert.True(ws.TestOnline());
            // The admin's authorities include LogView.
            Assert.Contains(Login().AuthorityList, a => a == Authority.SystemMng.LogView);
            // Offline ends the server session, yet ReLogin succeeds afterwards; after Logout,
            // InOnline turns false.
            ws.Offline();
            Assert.False(ws.GetServiceInfo().YouAreOnline);
            Assert.True(ws.ReLogin());
            Assert.True(ws.TestOnline());
            ws.Logout();
            Assert.False(ws.InOnline);
            Assert.False(ws.GetServiceInfo().YouAreOnline);
        }

        [Fact]
        public void PortalLookup_answers_the_school_service_url()
        {
            // GetK12VCWSUrl looks the service address up from the static HomeSite, which here is
            // the test server.
            Evrinia.K12Ssm.Model.K12SsmCommon.K12EMWebSite.HomeSite = server.BaseUrl;
            Assert.Equal(server.BaseUrl, WSAdapterImpl.GetK12VCWSUrl("VC").Key);
        }

        [Fact]
        public void Setting_written_and_read_back_through_ConfigProvider()
        {
            // Settings are kept per user, keyed by the user's AutoId as text.
            string uid = Login().User.AutoId.ToString();
            var cfg = ws.ConfigProvider.GetConfig(uid);
            Assert.True(cfg.WriteString("界面", "颜色", "蓝", null));
            // LoadString gives the default for a missing key, and the count of 2 later shows it
            // also stored that default.
            Assert.Equal("绿", cfg.LoadString("界面", "字体", "绿"));

            var again = ws.ConfigProvider.GetConfig(uid);
            Assert.Equal("蓝", again.ReadString("界面", "颜色", "红"));
            Assert.Equal(2, again.ListConfigItemsBySection("界面").Count);
        }

        [Fact]
        public void SavedCondition_saved_listed_made_default_and_deleted()
        {
            var rem = ws.WhereRemProvider.GetWhereRem(Login().User.AutoId.ToString());
            // Two saved conditions go under the key "Msg", both with the same boolean filter.
            foreach (string name in new[] { "未读", "全部" })
                Assert.True(rem.Save(new WhereRemItem { Key = "Msg", Name = name, Where = new WhereList { new WhereNodeBoolean("IsReceived", false) } }).Key);

            var items = rem.ListWhereRemItems("Msg");
            Assert.Equal(2, items.Count);
            // Where nodes come back as their own typed classes.
            Assert.IsType<WhereNodeBoolean>(items[0].Where[0]);
            Assert.True(rem.SetDefault("Msg", "全部").Key);
            // SetDefault fails for a name that was never saved.
            Assert.False(rem.SetDefault("Msg", "没有").Key);
            Assert.Equal("全部", rem.ListWhereRemItems("Msg").Single(x => x.IsDefault).Name);

            rem.Delete("Msg", "未读");
            Assert.Equal("全部", rem.ListWhereRemItems("Msg").Single().Name);
        }

        [Fact]
        public void Message_sent_queried_received_and_removed()
        {
            // A second adapter holds a separate session for the teacher account.
            var teacherWs = new WSAdapterImpl(server.BaseUrl, 120);
            long teacherId = Login(teacherWs, "teacher", "teacher").User.AutoId;
            Login();
            var mng = ws.CustomerAndUserMng;
            var first = mng.AddMessage(new EnEMMessage { ReceiverUserId = teacherId, Content = "明天开会" }).Key;
            var second = mng.AddMessage(new EnEMMessage { ReceiverUserId = teacherId, Content = "带上课表" }).Key;
            // The receiver's service info counts both new messages.
            Assert.Equal(2, teacherWs.GetServiceInfo().MyMessageCount);

            var unread = teacherWs.CustomerAndUserMng.QueryMessage(new WhereList { new WhereNodeBoolean("IsReceived", false) });
            // Unread messages come back newest first.
            Assert.Equal(new[] { second.AutoId, first.AutoId }, unread.Select(m => m.AutoId));
            Assert.True(teacherWs.CustomerAndUserMng.ReceiveMessage(first).Key);

            Assert.False(mng.RemoveMessage(first).Key); // received: no longer the sender's to remove
            Assert.True(mng.RemoveMessage(second).Key);
            var left = mng.QueryMessage(new WhereList());
            // Only the received message is left.
            Assert.True(left.Single().IsReceived);
            teacherWs.Logout();
        }

        [Fact]
        public void OnlineUsers_list_the_logged_in_user()
        {
            long id = Login().User.AutoId;
            Assert.Contains(ws.CustomerAndUserMng.ListOnlineUser(), u => u.UserId == id && u.CustomerName == School);
        }

        [Fact]
        public void ClassAssignment_answers_unpaid_with_its_FailToUrl()
        {
            Login();
            var students = new List<EnASStudent> { new EnASStudent { AutoId = 1, Name = "甲", ScoreTotal = 90 }, new EnASStudent { AutoId = 2, Name = "乙", ScoreTotal = 80 } };
            // Without payment Arrange fails, and FailToUrl points into the server.
            var res = ws.SquadArrageMng.Arrange(new ColumnSchema(), new EnASSolution { SquadCount = 2 }, students);
            Assert.False(res.IsSuccessful);
            Assert.StartsWith(server.BaseUrl, res.FailToUrl);
            Assert.False(ws.SquadArrageMng.CanDoSquadArrage(2, false).Key);
        }

        [Fact]
        public void Perfecter_names_a_new_squad_with_a_free_name()
        {
            Login();
            // Marks the school as paid through the server's __paid address, which lets Perfecter
            // run.
            new WebClient().DownloadString(server.BaseUrl + "__paid?customer=" + Uri.EscapeDataString(School));
            // All six students start in squad "2"; with SquadCount 2 the result splits them three
            // and three.
            var students = Enumerable.Range(1, 6).Select(i => new EnASStudent { AutoId = i, Name = "生" + i, ScoreTotal = 60 + i, Squad = "2" }).ToList();
            var res = ws.SquadArrageMng.Perfecter(new ColumnSchema(), new EnASSolution { SquadCount = 2 }, students);
            Assert.True(res.IsSuccessful, res.Infomation);
            Assert.Equal(new[] { 3, 3 }, res.Data.GroupBy(s => s.Squad).Select(g => g.Count()));
        }

        EnVCSolution AddSolution(string name)
        {
            var added = ws.SolutionMng.AddSolution(new EnVCSolution { Name = name, Year = 2026 });
            // A positive AutoId means the server stored the solution; Text is shown if it did not.
            Assert.True(added.Key.AutoId > 0, added.Text);
            return added.Key;
        }

        [Fact]
        public void Solution_added_queried_modified_configured_and_deleted()
        {
            Login();
            var sln = AddSolution("2026春季课表");
            // A second solution with the same name returns a null Key.
            Assert.Null(ws.SolutionMng.AddSolution(new EnVCSolution { Name = "2026春季课表" }).Key);
            // A Contains filter finds the solution by part of its name.
            Assert.Equal(sln.AutoId, ws.SolutionMng.QuerySolution(new WhereList { new WhereNodeString("Name", "春季") { Compare = StringCompare.Contains } }).Single().AutoId);

            sln.Name = "2026春季课表(定稿)";
            Assert.True(ws.SolutionMng.ModifySolution(sln).Key);
            Assert.Equal("2026春季课表(定稿)", ws.SolutionMng.GetSolution(sln.AutoId).Name);

            Assert.True(ws.SolutionMng.SetSolutionCfgs(sln, new List<EnVCSolutionCfg> { new EnVCSolutionCfg { Key = "节次", StringValue = "8" } }).Key);
            Assert.Equal("8", ws.SolutionMng.GetSolutionCfgs(sln).Single(c => c.Key == "节次").StringValue);

            Assert.True(ws.SolutionMng.DeleteSolution(sln).Key);
            // After deletion, GetSolution returns null.
            Assert.Null(ws.SolutionMng.GetSolution(sln.AutoId));
        }

        [Fact]
        public void CourseSelection_group_and_lesson_added_listed_and_students_set()
        {
            Login();
            var sln = AddSolution("选课");
            var xk = ws.XKMng;
            var group = xk.GroupAdd(new EnXK_Group { SolutionId = sln.AutoId, Name = "物理组" }).Key;
            var lesson = xk.LessonAdd(new EnXK_Lesson { SolutionId = sln.AutoId, GroupId = group.AutoId, LessonKind = "选考", ActCount = 3 }).Key;
            Assert.Equal(lesson.AutoId, xk.LessonList(sln).Single().AutoId);

            var students = new List<EnXK_Student> { new EnXK_Student { Name = "张三" }, new EnXK_Student { Name = "李四" } };
            // The students are created by setting them on the group, then listed back in the order
            // given.
            Assert.True(xk.SetGroupStudent(group, students, false).Key);
            Assert.Equal(new[] { "张三", "李四" }, xk.ListStudentByGroup(group).Select(s => s.Name));
            Assert.Equal(2, xk.GroupList(sln).Single().ExStudentCount);
            var ids = xk.ListStudentByGroup(group).Select(s => s.AutoId).ToList();
            var rows = xk.ListStudentLesson(sln, group);
            // One row per group student, in the same order, each linked to the group's only
            // lesson.
            Assert.Equal(ids, rows.Select(sl => sl.StudentId));
            Assert.All(rows, sl => Assert.Equal(lesson.AutoId, sl.LessonId));
        }
    }
}
