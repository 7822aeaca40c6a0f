/*
 * Prepares the process before any form appears: it checks the shape of the MainFmVC4 type,
 * registers the agency branding, hooks unhandled-exception handlers and stores the command-line
 * arguments. Only the first instance holding a named mutex goes on to ClientDispatcher.RunMainFm.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.K12VC.ClientCommon;
using Evrinia.K12VC.ClientUI;

namespace Evrinia.K12VC.ClientApp
{
    static class Program
    {
        [STAThread]
        static void Main(params string[] para)
        {
            // Counts the non-public instance methods of MainFmVC4 named "a"; with fewer than five,
            // the app shows an error and exits before any other setup runs.
            Type t = typeof(MainFmVC4);
            MethodInfo[] aInfos = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
            int i = aInfos.Count(x => x.Name == "a");
            if (i < 5)
            {
                ExUI.ShowErrInfo("不安全方式");
                Application.Exit();
                return;
            }

            VCClientAppCommon.SetAppAgencyInfo(GetAgencyInfo());

            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ClientExceptionMng.Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ClientExceptionMng.CurrentDomain_UnhandledException);
            VCClientAppCommon.AppPara = para;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool createdNew;
            // The mutex name is the hash text of the entry assembly's full name joined with the
            // startup path; when createdNew is false, a message is shown instead of running the
            // client.
            String mutexName = (Assembly.GetEntryAssembly().FullName + " " + Application.StartupPath).GetHashCode().ToString();
            using (new Mutex(false, mutexName, out createdNew))
            {
                if (createdNew)
                    ClientDispatcher.RunMainFm();
                else
                    MessageBox.Show("同一文件夹不能重复启动");
            }
        }

        private static AgencyInfo GetAgencyInfo()
        {
            // Besides building the branding values, this also writes the client app id into the
            // shared config as a side effect.
            VCClientAppCommon.Config.ClientAppId="VCPro_ObnoTix";
            AgencyInfo info = new AgencyInfo
                {
                    CompanyName = "示例网络科技有限公司",
                    ProductName = "示例排课",
                    ProductCopyrightInfo = "示例网络科技有限公司copyright ® 2009-2016",
                    ProductSupportInfo = "000-0000000",
                    Url_CompanyHomePage = "http://www.company.example/",
                    Url_ProductHomePage = "http://pk.company.example/",
                    Url_ProductPublish = "http://www.company.example/info.do",
                };
            return info;
        }
    }
}
