/*
 * Entry point: runs a reflection check, registers agency info, hooks global exception handlers,
 * then lets only one instance per install folder reach ClientDispatcher.
 */
using Evrinia.K12VC.ClientBizLogic;
using Evrinia.K12VC.ClientUI;
using Evrinia.K12VC.ClientUI.S2_LessonMng;
using TorsaRen.Extend;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace Evrinia.K12VC.ClientApp
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(params string[] para)
        {
            // Counts non-public instance methods named "a" on UCLsnMng_GradeStandard; with fewer
            // than five it shows an error and exits before any other setup.
            var methods = typeof (UCLsnMng_GradeStandard).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
            var cnt = methods.Count(x => x.Name == "a");
            if(cnt<5)
            {
                ExUI.ShowErrInfo("不安全方式");
                Application.Exit();
                return;
            }

            KeyText<bool> rst = VCClientAppCommon.SetAppAgencyInfo(GetAgencyInfo());


            // Startup stops silently when SetAppAgencyInfo reports failure in Key.
            if (!rst.Key)
                return;

            // With CatchException mode, UI-thread exceptions raise ThreadException and go to
            // ClientExceptionMng.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ClientExceptionMng.Application_ThreadException;                                                                  
            AppDomain.CurrentDomain.UnhandledException += ClientExceptionMng.CurrentDomain_UnhandledException;  

            VCClientAppCommon.AppPara = para;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);         

            bool createdNew;
            // The hash of assembly name plus startup path names the mutex, so copies in different
            // folders run together while a second copy in one folder is refused.
            var sn = (Assembly.GetEntryAssembly().FullName + " " + Application.StartupPath).GetHashCode().ToString();
            using (var mtx = new Mutex(false, sn, out createdNew))
            {
                if (createdNew)
                    ClientDispatcher.RunMainFm();
                else
                    MessageBox.Show("同一文件夹不能重复启动");
            }
        }


        static AgencyInfo GetAgencyInfo()
        {
            // Set first because the publish URL below appends it as a query value.
            VCClientAppCommon.Config.ClientAppId = "VCStd";
            var ai = new AgencyInfo
            {
                CompanyName = "示例软件有限公司(Evrinia)",
                ProductName = "四维排课软件-标准版",
                ProductCopyrightInfo = "示例软件有限公司保留全部版权",
                ProductSupportInfo = "000-0000-0000",
                CompanyHomePageUrl = "http://www.vendor.example"
            };
            ai.ProductPublishUrl = "http://publish.example/TSVCProduct?clientAppId="+VCClientAppCommon.Config.ClientAppId;
            return ai;
        }
    }
}
