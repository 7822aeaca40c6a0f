/*
 * Gathers the updater client's startup helpers: it checks for administrator rights, builds an
 * EnClientCfg from Program.Args or from the UpdateClient.cfg file beside the executable, stops
 * running processes of the main program by name, and appends a block of file entries to
 * UpdateClient.log. Both configuration readers return null instead of throwing, so callers test
 * the result for null. The config's MainProgramName is the kind of value KillAppExe takes, and
 * WriteUpdateLog turns each EnFileDepict_View into one log line through its ToString.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace Evrinia.Update
{
    public static class ClientCommon
    {
        /// <summary>
        /// 是否为管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            // Checks the token of the current process, so under UAC a member of the Administrators
            // group running without elevation still gets false here.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// 获取参数传递的客户端配置
        /// </summary>
        /// <returns></returns>
        public static EnClientCfg GetClientCfgFromArgs()
        {
            // More than two arguments is an error shown to the user; the accepted form is up to
            // two values, a main program name and a server URL, in either order.
            if (Program.Args != null && Program.Args.Length > 2)
            {
                MessageBox.Show("运行自动更新传递的参数错误：主程序名 服务器地址", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // No arguments yields null without any message, unlike the too-many case above.
            if (Program.Args == null || Program.Args.Length == 0)
                return null;

            EnClientCfg cfg = new EnClientCfg();
            foreach (string arg in Program.Args)
            {
                if (arg.ToLower().StartsWith("http://") || arg.ToLower().StartsWith("https://"))
                    cfg.Url = arg;
                else
                    cfg.MainProgramName = arg;
            }

            if (!string.IsNullOrEmpty(cfg.MainProgramName))
            {
                // A program name without an .exe extension (in any case) is dropped: 'Main.exe' is
                // kept while 'Main' or 'Main.bat' becomes null, and the URL alone can still make a
                // valid config.
                FileInfo fileInfo = new FileInfo(cfg.MainProgramName);
                string ext = fileInfo.Extension;
                if (string.IsNullOrEmpty(ext) || ext.ToLower() != ".exe")
                    cfg.MainProgramName = null;
            }

            if (!string.IsNullOrEmpty(cfg.Url) && (cfg.Url.EndsWith("/") || cfg.Url.EndsWith("\\")))
                cfg.Url = cfg.Url.Substring(0, cfg.Url.Length - 1);

            // The URL is mandatory: a program name by itself returns null.
            if (string.IsNullOrEmpty(cfg.Url))
                return null;

            return cfg;
        }

        /// <summary>
        /// 装载客户端配置文件
        /// </summary>
        /// <returns></returns>
        public static EnClientCfg LoadClientCfgFile()
        {
            // Any read or parse failure returns null, so a missing file and a malformed one look
            // the same to the caller. ClientCfg is read from the exe's folder.
            string xml;
            try
            {
                using (StreamReader sr = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommDefine.ClientCfg), Encoding.UTF8))
                {
                    xml = sr.ReadToEnd();
                }
            }
            catch
            {
                return null;
            }

            EnClientCfg clientCfg;
            try
            {
                clientCfg = CommDefine.XmlDeserialize<EnClientCfg>(xml);
            }
            catch
            {
                return null;
            }
            return clientCfg;
        }

        /// <summary>
        /// 杀死应用程序进程
        /// </summary>
        /// <param name="appFullName"></param>
        public static int KillAppExe(string appFullName)
        {
            // Process names carry no extension, so 'Main.exe' is reduced to 'Main' before
            // comparing; the comparison below then ignores case and surrounding spaces.
            string appName = appFullName.Replace(".exe", ""); //进程名

            // Every process returned is scanned and all matches are killed, so several instances
            // are stopped together; the count of successful Kill calls is returned.
            Process[] processCollection = Process.GetProcesses();
            int killNum = 0;
            for (int i = 0; i <= processCollection.Length - 1; i++)
            {
                // A process that cannot be read or killed (e.g. one that ended after the listing)
                // is skipped silently, so a return of 0 can mean none found or none stoppable. Kill
                // does not wait for the process to exit.
                try
                {
                    if (processCollection[i].ProcessName.ToLower().Trim() == appName.ToLower().Trim())
                    {
                        processCollection[i].Kill();
                        killNum++;
                    }
                }
                catch
                { 
                
                }
            }
            return killNum;
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="values">值</param>
        public static bool WriteUpdateLog(IList<EnFileDepict_View> values)
        {
            // Entries are converted to strings before the file is opened, outside the try, so an
            // exception from ToString reaches the caller instead of becoming false.
            List<string> values2 = new List<string>();
            foreach (EnFileDepict_View item in values)
                values2.Add(item.ToString());

            //目录
            string folder = AppDomain.CurrentDomain.BaseDirectory;

            //文件
            string fileName = Path.Combine(folder, CommDefine.ClientLog);

            try
            {
                // The log is opened in append mode and created if absent; each call adds one block
                // framed by blank and separator lines and stamped with the local time. Any I/O
                // failure returns false instead of throwing.
                using (var sw = new StreamWriter(fileName, true))
                {
                    sw.WriteLine("");
                    sw.WriteLine("================================");
                    sw.WriteLine(DateTime.Now.ToString());
                    foreach (string log in values2)
                        sw.WriteLine(log);
                    sw.WriteLine("================================");
                    sw.WriteLine("");
                }

                return true;
            }
            catch
            {
                return false; 
            }
        }



    }
}
