/*
 * Entry point of the updater. It takes the client configuration from the command line, then a
 * config file, then a URL the user types. It then runs ClientUpdater on the startup folder while a
 * progress window is shown, and reports the error or the updated file count in a message box.
 */
using System;
using System.Windows.Forms;

namespace Evrinia.Update
{
    public static class Program
    {
        /// <summary>
        /// 运行参数：主程序名 服务器地址
        /// </summary>
        public static string[] Args;

        [STAThread]
        static void Main(string[] args)
        {
            Args = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //配置：参数，配置文件，输入
            EnClientCfg cfg = ClientCommon.GetClientCfgFromArgs() ?? ClientCommon.LoadClientCfgFile();
            if (cfg == null)
            {
                using (InputUrlFm fm = new InputUrlFm())
                {
                    fm.ShowDialog();
                    // Closing the dialog without entering a URL ends the program without updating.
                    if (string.IsNullOrEmpty(fm.Url))
                        return;
                    // Trailing slashes and backslashes are cut, so the stored base URL never ends
                    // with a separator.
                    cfg = new EnClientCfg() { Url = fm.Url.TrimEnd('/', '\\') };
                }
            }

            ClientUpdater updater = new ClientUpdater(Application.StartupPath, cfg);
            string error;
            using (DownloadProgressFm fm = new DownloadProgressFm())
            {
                updater.ProgressFm = fm;
                fm.Show();
                error = updater.Update();
            }

            if (error != null)
            {
                // The administrator hint is added only on failure, and only when the process lacks
                // administrator rights.
                if (!ClientCommon.IsAdministrator())
                    error += "\r\n请以管理员身份运行";
                MessageBox.Show(error, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show(updater.UpdatedCount == 0 ? "已是最新版本" : "更新完成，共更新文件：" + updater.UpdatedCount, "自动更新");
        }
    }
}
