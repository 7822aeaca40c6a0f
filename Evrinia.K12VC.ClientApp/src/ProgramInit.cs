/*
 * Serves as the process entry point: it checks a reflection condition on MainFmVCStd, registers
 * product information, installs global exception handlers, applies standard WinForms settings,
 * then holds a named mutex so that only one instance per install folder reaches
 * ClientDispatcher.RunMainFm. Each early return ends startup without showing the main form.
 */
using TorsaRen.Extend;
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evrinia.K12VC.ClientBizLogic;
using Evrinia.K12VC.ClientUI;

namespace Evrinia.K12VC.ClientApp
{
    /// <summary>
    /// 发布程序启动入口
    /// </summary>
    static public class ProgramInit
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        public static void Main(params string[] para)
        {
            var tfmtp = typeof (MainFmVCStd);

            var ms1 =
           tfmtp.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);

            // Counts the non-public instance methods of MainFmVCStd whose name is exactly "a";
            // fewer than five shows an error and exits before any other setup.
            var mcount =  ms1.Count(x => x.Name == "a");

            if (mcount < 5)
            {
                ExUI.ShowErrInfo("不安全方式");
                Application.Exit();
                return;
            }


            // A result whose Key is false stops startup silently here, before the exception
            // handlers are registered.
            var r = VCClientAppCommon.SetAppAgencyInfo(GetAgencyInfo());

            if (!r.Key)
                return;

            //例外注册
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            //UI程序异常
            Application.ThreadException += ClientExceptionMng.Application_ThreadException;

            //非UI程序异常
            AppDomain.CurrentDomain.UnhandledException +=
                ClientExceptionMng.CurrentDomain_UnhandledException;
            //AppPara
            VCClientAppCommon.AppPara = para;


            //一般配置
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool newMutexCreated;
            // The name is the hash of the entry assembly's full name plus the startup folder, so
            // copies in different folders get different names and can run side by side.
            string mutexName =
                (Assembly.GetEntryAssembly().FullName + @" " + Application.StartupPath).GetHashCode().ToString();


            using (var mutex = new System.Threading.Mutex(false, mutexName, out newMutexCreated))
            {
                // A mutex with this name already exists, so another instance from the same folder
                // is running.
                if (!newMutexCreated)
                {
                    MessageBox.Show("同一文件夹不能重复启动");
                    return;
                }

                ClientDispatcher.RunMainFm();
            }
        }

        static AgencyInfo GetAgencyInfo()
        {
            // Must be set before Url_ProductPublish is built below, because it is appended as the
            // clientAppId query value.
            VCClientAppCommon.Config.ClientAppId = "VCPro";

            var agcinfo = new AgencyInfo
            {
                ProductName = "四维排课软件-专业版",
                CompanyName = "示例软件有限公司(ExampleSoft)",
                ProductCopyrightInfo = "示例软件有限公司保留全部版权",
                ProductSupportInfo = "000-0000-0000",
                Url_CompanyHomePage = "http://www.company.example",
                Url_ProductHomePage = "http://www.product.example"
            };

            agcinfo.Url_ProductPublish = "http://www.product.example/TSVCProduct?clientAppId=" + VCClientAppCommon.Config.ClientAppId;

            return agcinfo;
        }
    }
}
