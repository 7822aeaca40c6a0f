/*
 * Runs the startup sequence: shows a splash form, fills shared application state with the business
 * assembly's version and a web-service adapter factory, closes the splash, shows the login form
 * modally, and opens the main form only when login has set LoginInfo.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.K12JW.Model;
using Evrinia.K12VC.ClientBizLogic;
using Evrinia.K12VC.ClientUI;
using Evrinia.K12Ssm.WSAdapter;


namespace Evrinia.K12VC.ClientApp
{
    /// <summary>
    /// 实际装载启动类
    /// </summary>
    static public class ClientDispatcher
    {

        static public void RunMainFm()
        {

            //显示启动窗口
            Application.DoEvents();
            var agli = new AgencyFlashFm();
            agli.Show();

            // Pumps pending window messages so the splash form can paint before the blocking
            // initialization below.
            Application.DoEvents();
            //程序启动类数据装载
            //应用程序功能类的AssemblyVersion
            var verStr = Assembly.GetAssembly(typeof(VCClientAppBiz)).GetName().Version.ToString();

            //全局变量信息定义
            VCClientAppCommon.WinFmAppInit(verStr);

            //全局参数 服务工厂
            VCClientAppCommon.CreateWSAdapter = x => new WSAdapterImpl(x.ServiceUrl, 120);

            Application.DoEvents();
            //关闭前窗体
            agli.Close();

            //模态方式
            //弹出系统登录窗口
            var lgfm = new LoginFm();
            // ShowDialog blocks until the login form closes, so LoginInfo is read only after the
            // user finishes or cancels.
            lgfm.ShowDialog();

            // A null LoginInfo ends RunMainFm without opening the main form.
            if (VCClientAppCommon.LoginInfo!=null)
                VCClientAppBiz.ApplicationRunMainFm();
        }

    }
}
