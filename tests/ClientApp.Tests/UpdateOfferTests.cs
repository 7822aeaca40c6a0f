using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using Evrinia.StandIn;
using Microsoft.CSharp;
using Xunit;

// The client's start keeps its state in statics (VCClientAppCommon, SsmClientCommon, open forms):
// test classes of this assembly must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientApp.Tests
{
    /// <summary>
    /// The update offered at login: Application.StartupPath is the running program's folder, so a
    /// small program in the test folder starts the client behind the release check (as
    /// ClientAppTests do) and logs in; a fake UpdateClient.exe beside it records where it runs
    /// from and its arguments.
    /// </summary>
    public class UpdateOfferTests : IDisposable
    {
        const string School = "示范中学";
        readonly string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        readonly StandInServer server;

        public UpdateOfferTests()
        {
            server = ClientAppTests.NewServer();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        void Compile(string exe, string source, params string[] references)
        {
            var cp = new CompilerParameters(references, Path.Combine(dir, exe)) { GenerateExecutable = true };
            var built = new CSharpCodeProvider().CompileAssemblyFromSource(cp, source);
            Assert.False(built.Errors.HasErrors);
        }

        UpdateState LoginUpdateState(string version)
        {
            var ws = new WSAdapterImpl(server.BaseUrl, 120);
            var res = ws.Login(School, "admin", "admin", new WSLoginParams { ClientAppId = "VCPro", ClientAppVersion = version });
            ws.Logout();
            return res.Message.UpdateState;
        }

        [Fact]
        public void NewerVersionOnTheServer_LoginStartsTheUpdaterBesideTheClient()
        {
            Assert.Equal(UpdateState.Non, LoginUpdateState("0.0.0.0"));
            server.Data.ClientUpdate = new ClientUpdate { Version = "1.0", Url = "http://127.0.0.1:9/upd/" };
            Assert.Equal(UpdateState.Suggest, LoginUpdateState("0.0.0.0"));

            string record = Path.Combine(dir, "UpdateClient.record");
            File.Delete(record);
            Compile("UpdateClient.exe", @"static class U { static void Main(string[] a) {
                System.IO.File.WriteAllText(System.Environment.GetEnvironmentVariable(""UPDATE_RECORD""), System.Windows.Forms.Application.StartupPath + ""|"" + string.Join("" "", a)); } }",
                "System.Windows.Forms.dll");
            Compile("LoginHost.exe", @"using System.Linq; using System.Windows.Forms; using Evrinia.K12VC.ClientUI;
            static class P { static void Main(string[] a) {
                VCClientAppCommon.Config.ClientAppId = ""VCPro"";
                VCClientAppCommon.SetAppAgencyInfo(new AgencyInfo { ProductName = ""VC"" });
                VCClientAppCommon.AppPara = a;
                int ticks = 0;
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) => { ticks++; foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList()) {
                    var boxes = f.Controls.OfType<TextBox>().ToArray();
                    if (f is LoginFm && boxes[0].Text == """" && ticks < 300) {
                        boxes[0].Text = ""\u793a\u8303\u4e2d\u5b66""; boxes[1].Text = ""admin""; boxes[2].Text = ""admin"";
                        ((Button)f.AcceptButton).PerformClick(); }
                    else if (f.GetType().Name == ""MainFmVCStd"" || ticks > 300) f.Close(); } };
                t.Start();
                Evrinia.K12VC.ClientApp.ClientDispatcher.RunMainFm(); } }",
                "System.dll", "System.Core.dll", "System.Windows.Forms.dll", Path.Combine(dir, "Evrinia.K12VC.ClientApp.exe"), Path.Combine(dir, "TorsaRen.dll"));

            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "LoginHost.exe") + "\" " + server.BaseUrl) { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["UPDATE_RECORD"] = record;
            psi.EnvironmentVariables.Remove("MONO_IOMAP"); // as the README starts the client; the test run's MONO_IOMAP=all would mend a '\' in paths
            using (var host = Process.Start(psi))
                Assert.True(host.WaitForExit(60000));
            for (int i = 0; i < 100 && !File.Exists(record); i++) System.Threading.Thread.Sleep(50);
            Assert.Equal(dir + "|LoginHost.exe http://127.0.0.1:9/upd/", File.ReadAllText(record));
        }
    }
}
