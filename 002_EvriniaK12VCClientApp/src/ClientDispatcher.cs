/*
 * Starts the client UI: initializes shared app state with the business assembly's version,
 * installs a factory for web service adapters, shows a login dialog chosen by the OEM flag, and
 * opens the main form only when login leaves LoginInfo set.
 */
using Evrinia.K12JW.Model;
using Evrinia.K12VC.ClientBizLogic;
using Evrinia.K12VC.ClientUI;
using Evrinia.K12VC.WSAdapter;
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Evrinia.K12VC.ClientApp
{
    public static class ClientDispatcher
    {
        public static void RunMainFm()
        {
            Application.DoEvents();             

            var ver = Assembly.GetAssembly(typeof(VCClientAppBiz)).GetName().Version.ToString();
            VCClientAppCommon.WinFmAppInit(ver);

            VCClientAppCommon.CreateWSAdapter = x =>
                {
                    return new WSAdapterImpl(x.ServiceUrl, VCClientAppCommon.Config.HttpClientTimeout,
                        120);
                };

            Application.DoEvents(); 

            // ShowDialog blocks until the dialog closes, so the LoginInfo check below sees the
            // login's outcome.
            Form fmLogin = VCClientAppCommon.AgencyInfoCfg.IsOEMApp ? (Form)new LoginFm_OEM() : new LoginFm();

            //logo and login
            fmLogin.ShowDialog();

            //run
            if (VCClientAppCommon.LoginInfo != null)
                VCClientAppBiz.ApplicationRunMainFm();

        }
    }
}
