/*
 * Starts the client application through a chain of checks that each exit early on failure. It adds
 * an assembly resolver and verifies the main form type and the startup folder contents. It then
 * registers agency details and initialises the WinForms client. Finally it allows one instance per
 * folder, installs the service adapter factory and runs the UI, so the adapter factory is in place
 * before the UI starts.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using Evrinia.K12VCLV.ClientUI;
using System.IO;

using Evrinia.K12.ClientCommon;
using TorsaRen.Extend;

namespace Evrinia.K12VC.ClientApp
{
    /// <summary>
    /// 四维排课软件-免费精灵版主程序
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 主程序入口点
        /// </summary>
        [STAThread]
        static void Main(params string[] para)
        {
            // Registered before the other steps so that any later load that fails normal probing
            // can fall back to the program folder.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveFromAppDir;
            {// 检查程序主线程程运行环境
                // The count matches method names exactly and case-sensitively; fewer than five
                // such non-public instance methods stops start-up.
                if (typeof(MainFmVCLV).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Count(x => x.Name == "a") < 5)
                {
                    ExUI.ShowErrInfo("运行环境检测失败,程序无法运行");
                    Application.Exit();
                    return;
                }
            }
            {//检测是否存在本产品之外的模块
                // Each entry is a comma-separated group, and a file is rejected only when its
                // lowercased name contains every part of one group: "service.bizlogic.dll" matches
                // the second group, while "engine.dll" matches neither.
                var notMatchingFlag = new[] { "Engine,BizLogic", "Service,BizLogic" };

                DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
                foreach (FileInfo fi in di.GetFiles())
                {
                    var fileName = fi.Name.ToLower();
                    foreach (var flag in notMatchingFlag)
                    {
                        var flagGroup = flag.SplitAndTrim(",");
                        if (flagGroup != null && flagGroup.Count > 0)
                        {
                            if (flagGroup.All(n => fileName.Contains(n.ToLower())))
                            {
                                ExUI.ShowErrInfo("运行环境检测失败,程序无法运行,存在不属于此应用程序的模块: " + fileName);
                                Application.Exit();
                                return;
                            }
                        }
                    }
                }
            }
            //客户端公共模块初始化，传入销售机构信息
            if (!ClientAppCommon.SetAppAgencyInfo(GetAgencyInfo()).Key)
            {
                // Start-up ends here with no message of its own when the agency info result's Key
                // is false.
                return;
            }

            // The version passed in comes from the assembly that holds VCClientUICommon, not from
            // the entry assembly.
            ClientAppCommon.WinFmAppInit(Assembly.GetAssembly(typeof(VCClientUICommon)).GetName().Version.ToString());

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //根据程序集信息和程序目录生成程序实例互斥名称
            var instanceFlag = (Assembly.GetEntryAssembly().FullName + " " + Application.StartupPath).GetHashCode().ToString();
            // The name joins the entry assembly identity with the startup folder, so copies in
            // different folders can run side by side. A second launch from the same folder sees
            // createdNew false and exits. The mutex is held until ApplicationRun returns.
            using (Mutex mutex = new Mutex(false, instanceFlag, out bool isRuning))
            {
                if (!isRuning)
                {
                    MessageBox.Show("同一文件夹不能重复启动");
                    return;
                }
                //初始化WebService访问模块
                ClientDispatcher.InitWSAdapter();
                VCClientUICommon.ApplicationRun();
            }
        }
        /// <summary>
        /// Looks for the requested simple name plus ".dll" in the application base folder. Resource
        /// satellite names, missing files and load exceptions all return null, which leaves the
        /// load failure to the runtime.
        /// </summary>
        static Assembly AssemblyResolveFromAppDir(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name).Name;
            if (string.IsNullOrEmpty(name) || name.EndsWith(".resources"))
            {
                return null;
            }

            var dllFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll");
            if (!File.Exists(dllFileName))
            {
                return null;
            }
            try
            {
                return Assembly.LoadFrom(dllFileName);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取机构相关的信息
        /// </summary>
        /// <returns></returns>
        private static AgencyInfo GetAgencyInfo()
        {
            // Set before the object is built because ProductPublishUrl appends this id as its
            // query value.
            ClientAppCommon.Config.ClientAppId = "VCFreeLV";
            return new AgencyInfo
            {
                CompanyName = "示例软件有限公司(Evrinia)",
                ProductName = "四维排课软件-免费精灵版",
                ProductCopyrightInfo = "示例软件有限公司保留全部版权",
                ProductSupportInfo = "000-0000-0000",
                CompanyHomePageUrl = "http://www.evrinia.example",
                ProductPublishUrl = "http://www.publish.example/TSVCProduct?clientAppId=" + ClientAppCommon.Config.ClientAppId,

            };
        }
    }
}
