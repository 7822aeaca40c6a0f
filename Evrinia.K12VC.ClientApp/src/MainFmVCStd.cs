/*
 * Main window for a logged-in user. The constructor builds the title from LoginInfo, so LoginInfo
 * with its Customer and User must be set first. It also subscribes to the static heartbeat event.
 * Closing unsubscribes, logs out and clears LoginInfo, in that order.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12Ssm.ClientCommon;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using TorsaRen.Extend;

namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// 主窗口：标题显示产品、学校与用户；主菜单重新连接服务器，打开注册信息与消息各窗口(服务器地址在登录窗口改)。
    /// 心跳报告有未读消息时弹出聊天窗口；关闭时注销。
    /// </summary>
    public class MainFmVCStd : Form
    {
        internal MenuStrip MainMenu;

        public MainFmVCStd()
        {
            InitializeComponent();
            var login = VCClientAppCommon.LoginInfo;
            this.Text = (VCClientAppCommon.AgencyInfo == null ? null : VCClientAppCommon.AgencyInfo.ProductName)
                + " - " + login.Customer.CustomerName + " - " + login.User.EmployeeName;
            // The event is static, so it keeps this form reachable until the handler is removed in
            // OnFormClosed.
            WSAdapterImpl.ServerInfoHandle += ServerInfo_Received;
        }

        /// <summary>
        /// 心跳在后台线程回调，转到界面线程弹出消息
        /// </summary>
        private void ServerInfo_Received(object sender, EventArgs<WSServerInfo> e)
        {
            // Ignores empty replies, zero unread messages, and replies that arrive before the
            // window handle exists, because BeginInvoke needs a handle.
            if (e.Value == null || e.Value.MyMessageCount <= 0 || !this.IsHandleCreated) return;
            this.BeginInvoke(new MethodInvoker(SsmWinFmApp.ShowMessage));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unsubscribes before logging out so no heartbeat reply reaches a form that is
            // closing.
            WSAdapterImpl.ServerInfoHandle -= ServerInfo_Received;
            SsmClientCommon.UserEnv.Logout();
            VCClientAppCommon.LoginInfo = null;
            base.OnFormClosed(e);
        }

        private void ReLoginMi_Click(object sender, EventArgs e)
        {
            // Key reports whether reconnecting worked; Text carries the reason that is shown on
            // failure.
            var r = SsmClientCommon.UserEnv.TryReLogin();
            if (r.Key) ExUI.ShowInfo("已重新连接服务器");
            else ExUI.ShowErrInfo("重新连接服务器失败\r\n" + r.Text);
        }

        private void ShowDialogOf(Form fm)
        {
            // Disposes the dialog once ShowDialog returns. The message and online-user windows are
            // shown modeless and are not passed through here.
            using (fm) fm.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            this.MainMenu = new MenuStrip();
            var toolMi = new ToolStripMenuItem("工具");
            toolMi.DropDownItems.Add("尝试重新连接服务器", null, ReLoginMi_Click);
            toolMi.DropDownItems.Add("修改注册信息", null, (s, e) => ShowDialogOf(new CustomerInfoModifyFm()));
            var msgMi = new ToolStripMenuItem("消息");
            msgMi.DropDownItems.Add("消息管理", null, (s, e) => new MessageMngFm().Show(this));
            msgMi.DropDownItems.Add("在线用户", null, (s, e) => new OnlineUserFm().Show(this));
            this.MainMenu.Items.AddRange(new ToolStripItem[] { toolMi, msgMi });
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "MainFmVCStd";
        }
    }
}
