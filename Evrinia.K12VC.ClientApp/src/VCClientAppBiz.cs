/*
 * Runs the message loop on a new main window. The call blocks until that window closes, and
 * MainFmVCStd needs LoginInfo to be set beforehand.
 */
using System.Windows.Forms;
using Evrinia.K12VC.ClientUI;

namespace Evrinia.K12VC.ClientBizLogic
{
    /// <summary>
    /// 应用程序功能类：运行主窗口
    /// </summary>
    public static class VCClientAppBiz
    {
        public static void ApplicationRunMainFm()
        {
            Application.Run(new MainFmVCStd());
        }
    }
}
