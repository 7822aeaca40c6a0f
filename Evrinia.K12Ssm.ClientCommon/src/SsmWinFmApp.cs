/*
 * Static helpers for the WinForms client: two unhandled-exception handlers, a command-line reader
 * for the service URL, a launcher for the updater, and a poller that opens message windows. Both
 * exception handlers log with a client, service and login summary from GetClientInfo when a log
 * exists. They then pass ExDbg's text to ExceptionRespond, which picks a message by connection
 * state or shows ClientConfirmExceptionToTSFm with the open forms appended. ShowMessage routes
 * unread messages to windows kept in MessageReceiveFmDict, keyed by sender user id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Evrinia.K12Ssm.Model;
using TorsaRen.Framework.Criterion;
using TorsaRen.Extend;

namespace Evrinia.K12Ssm.ClientCommon
{
    public static class SsmWinFmApp
    {
        /// <summary>
        /// ShowMessage adds entries here and reuses them by sender id; nothing in this class
        /// removes them.
        /// </summary>
        public static IDictionary<Int64, MessageReceiveFm> MessageReceiveFmDict { get; private set; }
        /// <summary>
        /// The static constructor runs before the class is first used, so the dictionary exists
        /// before any handler or ShowMessage call.
        /// </summary>
        static SsmWinFmApp()
		{
			MessageReceiveFmDict = new SortedDictionary<long, MessageReceiveFm>();
		}

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // 记录日志。
            if (SsmClientCommon.ClientAppLog != null)
            {
                // The log is written before any dialog appears, so the record exists even if
                // building or showing the report fails.
                SsmClientCommon.ClientAppLog.Error("Application_ThreadException\r\n" + GetClientInfo(),
                    e.Exception);
            }

            // 显示信息
            var info = ExDbg.GetExceptionInfo(e.Exception);
            ExceptionRespond(info);
        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // 记录日志。
            if (SsmClientCommon.ClientAppLog != null)
            {
                // ExceptionObject need not be an Exception; in that case the 'as' cast passes null
                // both to the log and to ExDbg.
                SsmClientCommon.ClientAppLog.Error("CurrentDomain_UnhandledException\r\n" + GetClientInfo(),
                    e.ExceptionObject as Exception);
            }

            // 显示信息
            var info = ExDbg.GetExceptionInfo(e.ExceptionObject as Exception);
            ExceptionRespond(info);
        }

        /// <summary>
        /// Builds up to three CRLF-terminated lines: the client id and version; the service URL
        /// when UserEnv exists; and the customer name and admin or staff role when logged in.
        /// Starting from null works because string concatenation treats null as empty.
        /// </summary>
        private static string GetClientInfo()
        {
            string msg = null;
            msg += "Client: " + AgencyInfo.ClientAppId + "(" + SsmClientCommon.ClientAppInfo.ClientAppVersion + ")\r\n";
            if (SsmClientCommon.UserEnv != null)
            {
                // Queries the service while handling the exception; a null result or null Key just
                // leaves the version out of the Service line.
                var serverInfo = SsmClientCommon.TryGetServiceInfo();
                var srvVerInfo = serverInfo == null || serverInfo.Key == null
                    ? null
                    : "(" + serverInfo.Key.ServiceVersion + ")"
                    ;
                msg += "Service: " + SsmClientCommon.WSUrl.Url + srvVerInfo + "\r\n";
            }

            if (SsmClientCommon.UserEnv != null && SsmClientCommon.UserEnv.LoginInfo != null)
                msg += "LoginUser: "
                    + SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerName + "."
                    + (SsmClientCommon.UserEnv.LoginInfo.User.IsAdmin ? "管理员" : "员工")
                    + "\r\n";

            return msg;
        }

        /// <summary>
        /// Responses are checked in order. With no service info key or an offline status, it shows
        /// a reconnect hint. With no WSAdapter, it asks the user to contact CompanyName. Otherwise
        /// it opens the full report dialog.
        /// </summary>
        private static void ExceptionRespond(string exceptionMsg)
        {
            var srvInfo = SsmClientCommon.TryGetServiceInfo();
            if (srvInfo.Key == null || !srvInfo.Key.YouAreOnline)
            {
                ExUI.ShowErrInfo("软件出错，当前与服务器通讯已中断可能是出错原因，请先点主菜单'工具\\尝试重新连接服务器'，然后继续操作\r\n错误信息：" + exceptionMsg);
                return;
            }

            if (SsmClientCommon.WSAdapter == null)
            {
                ExUI.ShowErrInfo("软件出错，请联系 " + AgencyInfo.CompanyName + " 报告错误\r\n错误信息：" + exceptionMsg);
                return;
            }

            // 构造当前界面上所有信息。
            string openFormsInfo = null;
            // Any failure while listing forms is swallowed, and the report then carries whatever
            // entries were gathered before it.
            try
            {
                foreach (Form x in Application.OpenForms)
                {
                    var t = x.GetType().Name + ": " + x.Text + "    " + x.WindowState;
                    if (x.ParentForm != null)
                        t += " ParentForm: " + x.ParentForm.Text;
                    // Adds the CRLF only after the first entry; two forms A and B give "A\r\nB".
                    openFormsInfo = openFormsInfo + (string.IsNullOrEmpty(openFormsInfo) ? null : "\r\n") + t;
                }
            }
            catch { }

            // 其它信息
            exceptionMsg = exceptionMsg
                + "\r\n\r\n" + openFormsInfo;

            // ShowDialog blocks this handler until the user closes the report dialog.
            new ClientConfirmExceptionToTSFm()
            {
                ExceptionMsg = exceptionMsg
            }.ShowDialog();
        }

        public static void LoadUrlParas(string[] para)
        {
            if (para.Length == 0) return;
            var str = ExString.SafeTrim(para[0]);
            if (string.IsNullOrEmpty(str)) return;

            var httpIndex = str.ToLower().IndexOf("http:");
            if (httpIndex >= 0)
                SsmClientCommon.WSUrl = new WSUrl() { Source = "params", Url = str.Substring(httpIndex) };
        }

        public static void UpdateClientApp(string url)
        {
            var osName = ExOS.OSVersionToOSName(SsmClientCommon.ClientAppInfo.ClientOSVersion);
            if (!string.IsNullOrEmpty(osName))
            {
                // Only OS names containing Windows XP or Windows Server 2003 get this warning
                // first; other systems and an unknown OS name skip it.
                if (osName.ToLower().Contains("Windows XP".ToLower()) ||
                    osName.ToLower().Contains("Windows Server 2003".ToLower()))
                {
                    ExUI.ShowInfo("为正常更新软件，请去除如下信息前的勾选：'保护我的计算机和数据...'");
                }
            }


            // UpdateClient.exe must sit in the application folder; it receives the running exe's
            // file name and the URL, separated by a space.
            string path1 = Path.Combine(Application.StartupPath, "UpdateClient.exe"),
                path2 = Application.ExecutablePath;
            var exeName = Path.GetFileName(path2);

            ProcessStartInfo startInfo = new ProcessStartInfo(path1);
            startInfo.Arguments = exeName + " " + url;
            // The runas verb asks the shell to start the updater elevated.
            startInfo.Verb = @"runas";

            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                // If the updater cannot start, including when elevation is declined, the path and
                // error are shown; this method never closes the client in either case.
                MessageBox.Show("启动自动更新程序失败\r\n" + path1 + ":\r\n" + ex.Message,
                    AgencyInfo.ProductName);
                return;
            }
        }

        public static void ShowMessage()
        {
            // Selects unread messages whose receiver id is 0 while the customer is in the TryOut
            // state, otherwise the logged-in user's AutoId.
            var where = new WhereList(20);
            where.Add(new WhereNodeBoolean("IsReceived", false));
            where.Add(new WhereNodeInt("ReceiverUserId",
                      //条件
                      SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.TryOut
                      ? 0
                      : SsmClientCommon.UserEnv.LoginInfo.User.AutoId
                      ));

            var msgs = SsmClientCommon.UserEnv.QueryMessage(where);
            if (msgs.Count == 0)
                return;

            // Walks backwards so RemoveAt(i) does not shift indices still to visit. A message
            // whose sender already has a window calls RefreshNewMsg on it once per message and is
            // dropped from the list.
            for (int i = msgs.Count - 1; i >= 0; i--)
            {
                // 窗口已经打开，在该窗口中显示
                var msg = msgs[i];
                if (MessageReceiveFmDict.ContainsKey(msg.SenderUserId))
                {
                    MessageReceiveFmDict[msg.SenderUserId].RefreshNewMsg();
                    msgs.RemoveAt(i);
                }
            }

            MessageReceiveFm fm;
            foreach (var msg in msgs)
            {
                // The dictionary grows inside this loop, so this check stops a second message from
                // the same new sender opening a second window; senders 7, 7 and 9 with none open
                // give two windows. Each window gets only the sender's identity, not the message.
                if (!MessageReceiveFmDict.ContainsKey(msg.SenderUserId))
                {
                    fm = new MessageReceiveFm();
                    fm.TargetUser = new EnOnlineUser()
                    {
                        UserId = msg.SenderUserId,
                        CustomerId = msg.SenderCustomerId,
                        CustomerName = msg.SenderCustomerName,
                        EmployeeName = msg.SenderUserName
                    };
                    MessageReceiveFmDict.Add(msg.SenderUserId, fm);
                    fm.Show();
                }
            }

        }
    }
}
