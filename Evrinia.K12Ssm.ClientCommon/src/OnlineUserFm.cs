/*
 * Shows the users currently online in a read-only grid and opens a chat window for the selected
 * one. On load the grid binding is built first and a refresh is then triggered, so the refresh
 * handler always finds a binding. Each refresh pulls the list from the user environment, relabels
 * the row for the logged-in user, rebinds it and recomputes whether the publish button is enabled.
 * Selection changes and double clicks go through the same enablement check and publish handler.
 */
using System;
using Evrinia.K12Ssm.Model;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;

namespace Evrinia.K12Ssm.ClientCommon
{
    public partial class OnlineUserFm : System.Windows.Forms.Form
    {
        public OnlineUserFm()
        {
            InitializeComponent();
        }
        protected System.Windows.Forms.DataGridView MainGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton PublishTs;
        private GridViewBind<EnOnlineUser> Bind { get; set; }

        private void OnlineUserFm_Load(object sender, EventArgs e)
        {
            // The binding must exist before the refresh click below, because RefreshTs_Click and
            // SetControlEnabled read Bind.
            Bind = new GridViewBind<EnOnlineUser>(MainGrid, SsmClientCommon.UserEnv.UserConfig, SsmClientCommon.BindToExcel);
            RefreshTs.ControlClick();
            new FormMemoryImpl(this, SsmClientCommon.ClientAppConfig);
        }

        private void RefreshTs_Click(object sender, EventArgs e)
        {
            var list = SsmClientCommon.UserEnv.ListOnlineUser();
            if (list != null)
            {
                // Only the first row whose UserId matches the logged-in user's AutoId is changed,
                // replacing its name with a fixed label and clearing IsAdmin; the loop then stops.
                foreach (var item in list)
                    if (item.UserId == SsmClientCommon.UserEnv.LoginInfo.User.AutoId)
                    {
                        item.IsAdmin = false;
                        item.EmployeeName = "本人";
                        break;
                    }
            }
            // A null list is still passed to the binding, so a failed fetch reaches Bind.Binding
            // as null.
            Bind.Binding(list);
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            // Publishing is allowed only with a selected row that is not the logged-in user.
            PublishTs.Enabled = Bind.Current != null && Bind.Current.UserId != SsmClientCommon.UserEnv.LoginInfo.User.AutoId;
            // When the customer is disabled, a selected row with UserId 0 also turns publishing
            // off.
            if (SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.Disable)
                if (Bind.Current != null && Bind.Current.UserId == 0) PublishTs.Enabled = false;
        }

        private void PublishTs_Click(object sender, EventArgs e)
        {
            if (Bind.Current == null) return;
            // 与对方的聊天窗口已打开时只激活它
            MessageReceiveFm open;
            // Chat windows are kept one per target UserId in MessageReceiveFmDict, so an open one
            // is only brought forward.
            if (SsmWinFmApp.MessageReceiveFmDict.TryGetValue(Bind.Current.UserId, out open)) { open.Activate(); return; }
            var fm = new MessageReceiveFm();
            fm.TargetUser = Bind.Current;
            SsmWinFmApp.MessageReceiveFmDict.Add(fm.TargetUser.UserId, fm);
            fm.Show();
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            PublishTs.ControlClick();
        }
    }
}
