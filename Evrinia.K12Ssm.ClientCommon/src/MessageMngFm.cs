/*
 * Lists the user's messages in a read-only grid, filtered by the where panel above it, and lets
 * the user open a chat with the other party or delete a message. Load creates the grid binding and
 * runs a first query, and later queries come from the panel's Query event. Each query rewrites the
 * user's own name before binding. The binding's Current item then decides which toolbar buttons
 * are enabled and what they act on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12Ssm.Model;


namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// 消息管理界面
    /// </summary>
    public partial class MessageMngFm : Form
    {
        #region 初始化

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MessageMngFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created in Load. DoQuery, SetControlEnabled and both button handlers read it.
        /// </summary>
        private GridViewBind<EnEMMessage> Bind { get; set; }

        #endregion

        #region 事件

        private void MessageMngFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnEMMessage>(MainGrid, SsmClientCommon.UserEnv.UserConfig, SsmClientCommon.BindToExcel);
            whereControlPanel1.WhereRem = SsmClientCommon.UserEnv.UserWhereRem;
            // The first query shows only messages whose IsReceived is false.
            WhereList where = new WhereList() { new WhereNodeBoolean("IsReceived", false) };
            DoQuery(where);

            new TorsaRen.Extend.ControlEx.FormMemoryImpl(this, SsmClientCommon.ClientAppConfig);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A row double-click is routed to the AddTs button.
            TorsaRen.Extend.ExControl.ControlClick(AddTs);
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 根据选中的行设置相关按钮的可用状态
        /// </summary>
        private void SetControlEnabled()
        {
            // Under CustomerState.TossData the id compared is 0 rather than the login AutoId.
            // Delete is enabled only for the user's own unreceived message: with AutoId 5,
            // SenderUserId 5 and IsReceived false enable it, and once the message is received it
            // is disabled.
            long sendUserId = SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.TossData ? 0 : SsmClientCommon.UserEnv.LoginInfo.User.AutoId;
            EnEMMessage current = Bind.Current;
            DeleteTs.Enabled = current != null && current.SenderUserId == sendUserId && !current.IsReceived;
            AddTs.Enabled = Bind.Current != null;
        }

        private void whereControlPanel1_Query(object sender, WhereEventArgs e)
        {
            DoQuery(e.Value);
        }

        private void DoQuery(WhereList where)
        {
            IList<EnEMMessage> list = SsmClientCommon.UserEnv.QueryMessage(where);
            foreach (EnEMMessage err in list)
            {
                // Because of the else, a message where the user is both sender and receiver only
                // gets its sender name replaced with 本人 (self).
                if (err.SenderUserId == SsmClientCommon.UserEnv.LoginInfo.User.AutoId)
                    err.SenderUserName = "本人";
                else if (err.ReceiverUserId == SsmClientCommon.UserEnv.LoginInfo.User.AutoId)
                    err.ReceiverUserName = "本人";
            }
            Bind.Binding(list);
            SetControlEnabled();
        }

        /// <summary>
        /// 根据消息获取目标用户
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private EnOnlineUser GetTarget(EnEMMessage msg)
        {
            if (msg == null) return EnOnlineUser.TSAdmin;

            //获取当前登录人
            long loginUserId = SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.TossData ? 0 : SsmClientCommon.UserEnv.LoginInfo.User.AutoId;
            // With login id 5, a message from 5 to 9 yields user 9 built from the receiver fields,
            // and one from 9 to 5 yields user 9 built from the sender fields. A party id of 0, or
            // a message not involving the user, gives EnOnlineUser.TSAdmin.
            if (msg.SenderUserId == loginUserId)
            {
                if (msg.ReceiverUserId == 0) return EnOnlineUser.TSAdmin;
                else
                {
                    EnOnlineUser target = new EnOnlineUser() { CustomerId = msg.ReceiverCustomerId, UserId = msg.ReceiverUserId, CustomerName = msg.ReceiverCustomerName, EmployeeName = msg.ReceiverUserName };
                    return target;
                }
            }
            if (msg.ReceiverUserId == loginUserId)
            {
                if (msg.SenderUserId == 0)
                    return EnOnlineUser.TSAdmin;
                else
                {
                    EnOnlineUser target = new EnOnlineUser() { CustomerId = msg.SenderCustomerId, UserId = msg.SenderUserId, CustomerName = msg.SenderCustomerName, EmployeeName = msg.SenderUserName };
                    return target;
                }
            }
            return EnOnlineUser.TSAdmin;
        }

        #region 按钮事件

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddTs_Click(object sender, EventArgs e)
        {
            if (Bind.Current == null) return;
            // 与对方的聊天窗口已打开时只激活它
            MessageReceiveFm open;
            // One window is kept per target UserId, so an open one is activated instead, and this
            // check keeps the Add below from meeting a duplicate key.
            if (SsmWinFmApp.MessageReceiveFmDict.TryGetValue(GetTarget(Bind.Current).UserId, out open)) { open.Activate(); return; }
            MessageReceiveFm fm = new MessageReceiveFm();
            fm.TargetUser = GetTarget(Bind.Current);
            SsmWinFmApp.MessageReceiveFmDict.Add(fm.TargetUser.UserId, fm);
            fm.Show();
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteTs_Click(object sender, EventArgs e)
        {
            EnEMMessage current = Bind.Current;
            if (current == null) return;
            TorsaRen.Extend.KeyText<bool> delRet = SsmClientCommon.UserEnv.RemoveMessage(current);
            // On success the list is refreshed through the where panel, and on failure the
            // returned Text is shown.
            if (delRet.Key)
                whereControlPanel1.DoQuery();
            else
                TorsaRen.Extend.ExUI.ShowErrInfo("删除消息失败，信息：" + delRet.Text);
        }

        #endregion

        #endregion
    }
}
