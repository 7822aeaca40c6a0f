/*
 * Shows a splash form while the client is initialised with its version, a web-service adapter
 * factory and a user environment, then closes the splash and runs the login dialog; the main form
 * starts only when login succeeds. These steps share state through the static VCClientAppCommon
 * members, so the factory and UserEnv are set before Login reads them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.K12VC.ClientCommon;
using Evrinia.K12VC.ClientUI;
using Evrinia.K12VC.Model;
using Evrinia.K12VC.WSAdapter;

namespace Evrinia.K12VC.ClientApp
{
    public static class ClientDispatcher
    {
        public static void RunMainFm()
        {
            Application.DoEvents();

            AgencyFlashFm agencyFlashFm = new AgencyFlashFm();
            agencyFlashFm.Show();
            Application.DoEvents();

            //Version
            string appVersion = Assembly.GetAssembly(typeof(VCClientAppBiz)).GetName().Version.ToString();
            VCClientAppCommon.WinFmAppInit(appVersion);

            VCClientAppCommon.CreateWSAdapter = x => new WSAdapterImpl(x.ServiceUrl, 120);
            VCClientAppCommon.UserEnv = new UserEnvironmentImpl();

            Application.DoEvents();

            agencyFlashFm.Close();

            if (Login() == false)
                return;
            VCClientAppBiz.ApplicationRunMainFm();
        }

        internal static bool Login()
        {
            LoginFm loginFm = new LoginFm();
            // Cancelling the dialog, or an OK while UserEnv, LoginInfo or UserAccount is still
            // null, yields false, and RunMainFm then returns without opening the main form.
            return loginFm.ShowDialog() == DialogResult.OK
 && VCClientAppCommon.UserEnv != null && VCClientAppCommon.UserEnv.LoginInfo != null && VCClientAppCommon.UserEnv.LoginInfo.UserAccount != null;
        }
    }
}
