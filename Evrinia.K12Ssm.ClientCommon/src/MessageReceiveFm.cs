/*
 * Provides a chat window with one online user: the history is shown in a read-only box, and
 * replies are typed below and sent with a button or the Enter key. On Load, LoadMessage fills the
 * history and marks the target user's pending messages as received. Later, RefreshNewMsg (public)
 * appends newly arrived messages and SendBtn_Click appends sent ones. MessageList tracks every
 * message shown so far, so messages already on screen are not added again. TargetUser must be set
 * before the form loads, and closing the form removes it from SsmWinFmApp.MessageReceiveFmDict.
 */
namespace Evrinia.K12Ssm.ClientCommon
{
    using TorsaRen.Extend;
    using TorsaRen.Extend.ControlEx;
    using TorsaRen.Framework.Criterion;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evrinia.K12Ssm.Model;

    public class MessageReceiveFm : Form
    {
        private TextBox ContentTb;
        private Panel panel1;
        private Button SendBtn;
        private TextBox ResponseTb;
        /// <summary>
        /// Read by Load, LoadMessage, RefreshNewMsg, SendBtn_Click and FormClosing, so it must be
        /// assigned before the form is shown.
        /// </summary>
        private EnOnlineUser targetUser;
        /// <summary>
        /// Messages currently shown in ContentTb. LoadMessage replaces the list; RefreshNewMsg and
        /// SendBtn_Click only append to it.
        /// </summary>
        private IList<EnEMMessage> messageList;
        private IContainer components = null;
        private SplitContainer splitContainer1;

        public MessageReceiveFm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one history block: send time, sender label, converted content, then a blank line.
        /// When the login customer is in the 高级客户 state, the own id is 0. For example, with own id
        /// 15, a message from 15 gets the own-sender label, while one from 7 shows "customer name
        /// user name".
        /// </summary>
        private string GetMsgText(EnEMMessage msg)
        {
            long userId;
            if (SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.高级客户)
            {
                userId = 0L;
            }
            else
            {
                userId = SsmClientCommon.UserEnv.LoginInfo.User.AutoId;
            }
            string senderName = (msg.SenderUserId == userId) ? (userId == 0L) ? "示例科技" : "本人" : (msg.SenderCustomerName + " " + msg.SenderUserName);
            return (msg.TimeOfSend.ToString(ExDateTime.FormatStr_DateTime) + "\r\n" + senderName + "\r\n" + ExString.WSStringToWinString(msg.Content) + "\r\n\r\n");
        }

        /// <summary>
        /// Lays out the history box above the reply box in a horizontal split, with the send button
        /// on a panel docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentTb = new TextBox();
            this.panel1 = new Panel();
            this.SendBtn = new Button();
            this.ResponseTb = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.ContentTb.BackColor = SystemColors.Window;
            this.ContentTb.Dock = DockStyle.Fill;
            this.ContentTb.Font = new Font("SimSun", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ContentTb.Location = new Point(0, 0);
            this.ContentTb.Multiline = true;
            this.ContentTb.Name = "ContentTb";
            this.ContentTb.ReadOnly = true;
            this.ContentTb.ScrollBars = ScrollBars.Both;
            this.ContentTb.Size = new Size(0x1d4, 0x102);
            this.ContentTb.TabIndex = 0;
            this.panel1.Controls.Add(this.SendBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x15b);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x1d4, 0x33);
            this.panel1.TabIndex = 7;
            this.SendBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.SendBtn.Location = new Point(0x16e, 0x10);
            this.SendBtn.Name = "SendBtn";
            this.SendBtn.Size = new Size(0x4b, 0x17);
            this.SendBtn.TabIndex = 2;
            this.SendBtn.Text = "发送";
            this.SendBtn.UseVisualStyleBackColor = true;
            this.SendBtn.Click += new EventHandler(this.SendBtn_Click);
            this.ResponseTb.Dock = DockStyle.Fill;
            this.ResponseTb.Font = new Font("SimSun", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.ResponseTb.Location = new Point(0, 0);
            this.ResponseTb.Multiline = true;
            this.ResponseTb.Name = "ResponseTb";
            this.ResponseTb.ScrollBars = ScrollBars.Both;
            this.ResponseTb.Size = new Size(0x1d4, 0x55);
            this.ResponseTb.TabIndex = 1;
            this.ResponseTb.KeyDown += new KeyEventHandler(this.ResponseTb_KeyDown);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.ContentTb);
            this.splitContainer1.Panel2.Controls.Add(this.ResponseTb);
            this.splitContainer1.Size = new Size(0x1d4, 0x15b);
            this.splitContainer1.SplitterDistance = 0x102;
            this.splitContainer1.TabIndex = 10;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1d4, 0x18e);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.panel1);
            base.MinimizeBox = false;
            base.MinimumSize = new Size(0x1dc, 0x1a9);
            base.Name = "MessageReceiveFm";
            this.Text = "消息接收";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.MessageReceiveFm_FormClosing);
            base.Load += new EventHandler(this.MessageReceiveFm_Load);
            base.Shown += new EventHandler(this.MessageReceiveFm_Shown);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void LoadMessage()
        {
            WhereList recentWhere = new WhereList(20);
            recentWhere.Add(new WhereNodeIntMultiattribute("SenderUserId, ReceiverUserId", TargetUser.UserId));
            IList<EnEMMessage> recentList = SsmClientCommon.UserEnv.QueryMessage(recentWhere);
            WhereList unreceivedWhere = new WhereList();
            unreceivedWhere.Add(new WhereNodeInt("SenderUserId", TargetUser.UserId));
            unreceivedWhere.Add(new WhereNodeBoolean("IsReceived", false));
            // This second query adds the not-yet-received messages from the target user, in case
            // the first query leaves some of them out.
            IList<EnEMMessage> unreceivedList = SsmClientCommon.UserEnv.QueryMessage(unreceivedWhere);
            // Keying by AutoId drops a message returned by both queries; its first copy is kept.
            SortedDictionary<long, EnEMMessage> dict = new SortedDictionary<long, EnEMMessage>();
            foreach (EnEMMessage msg in recentList)
            {
                if (!dict.ContainsKey(msg.AutoId))
                {
                    dict.Add(msg.AutoId, msg);
                }
            }
            foreach (EnEMMessage msg in unreceivedList)
            {
                if (!dict.ContainsKey(msg.AutoId))
                {
                    dict.Add(msg.AutoId, msg);
                }
            }
            // Display order is by send time, not by AutoId.
            this.MessageList = dict.Values.OrderBy(x => x.TimeOfSend).ToList();
            // Starting from null is fine: concatenating with null yields the next string. If there
            // are no messages, the box ends up empty.
            string text = null;
            foreach (EnEMMessage msg in this.MessageList)
            {
                text = text + this.GetMsgText(msg);
            }
            this.ContentTb.Text = text;
            this.SetContentTbFocusToEnd();
            // Messages are marked received only after they have been rendered, and only those
            // returned by the unreceived query.
            foreach (EnEMMessage msg in unreceivedList)
            {
                SsmClientCommon.UserEnv.ReceiveMessage(msg);
            }
        }

        private void MessageReceiveFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing the entry means a later lookup for this user will not find a form that has
            // already closed.
            if (SsmWinFmApp.MessageReceiveFmDict.ContainsKey(this.TargetUser.UserId))
            {
                SsmWinFmApp.MessageReceiveFmDict.Remove(this.TargetUser.UserId);
            }
        }

        private void MessageReceiveFm_Load(object sender, EventArgs e)
        {
            // The title uses one fixed label for admins and the employee name otherwise, the same
            // rule SendBtn_Click applies to ReceiverUserName.
            this.Text = "与 " + this.TargetUser.CustomerName + " " + (this.TargetUser.IsAdmin ? "管理员" : this.TargetUser.EmployeeName) + " 聊天";
            this.LoadMessage();
            new FormMemoryImpl(this, SsmClientCommon.ClientAppConfig);
        }

        private void MessageReceiveFm_Shown(object sender, EventArgs e)
        {
            // Scrolls to the newest text again now that the form is visible, after the scroll done
            // during Load.
            this.SetContentTbFocusToEnd();
        }

        /// <summary>
        /// Fetches unreceived messages from the target user to the current user, resolving the own
        /// id the same way as GetMsgText.
        /// </summary>
        public void RefreshNewMsg()
        {
            long userId;
            if (SsmClientCommon.UserEnv.LoginInfo.Customer.CustomerState == CustomerState.高级客户)
            {
                userId = 0L;
            }
            else
            {
                userId = SsmClientCommon.UserEnv.LoginInfo.User.AutoId;
            }
            WhereList wl = new WhereList();
            wl.Add(new WhereNodeInt("ReceiverUserId", userId));
            wl.Add(new WhereNodeInt("SenderUserId", this.TargetUser.UserId));
            wl.Add(new WhereNodeBoolean("IsReceived", false));
            IList<EnEMMessage> msgList = SsmClientCommon.UserEnv.QueryMessage(wl);
            msgList = msgList.OrderBy(x => x.TimeOfSend).ToList();
            // Skips messages already on screen. For example, with shown ids {5, 8} and query
            // results 8 and 9, only 9 is appended and marked received.
            RBTreeSet20<long> shownIds = this.MessageList.ToRBTreeSet(x => x.AutoId);
            foreach (EnEMMessage m in msgList)
            {
                if (!shownIds.Contains(m.AutoId))
                {
                    this.ContentTb.AppendText(this.GetMsgText(m));
                    this.MessageList.Add(m);
                    SsmClientCommon.UserEnv.ReceiveMessage(m);
                }
            }
            this.SetContentTbFocusToEnd();
        }

        private void ResponseTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter sends the reply through the same path as a button click.
                ExControl.ControlClick(this.SendBtn);
            }
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            KeyText<EnEMMessage> ret;
            string content = this.ResponseTb.Text.Trim();
            // The text is trimmed first, so input made only of whitespace is rejected and nothing
            // is sent.
            if (string.IsNullOrEmpty(content))
            {
                ExUI.ShowErrInfo("不能发送空信息");
            }
            else
            {
                EnEMMessage msg = new EnEMMessage {
                    Content = content,
                    ReceiverCustomerId = this.TargetUser.CustomerId,
                    ReceiverCustomerName = this.TargetUser.CustomerName,
                    ReceiverUserId = this.TargetUser.UserId,
                    ReceiverUserName = this.TargetUser.IsAdmin ? "管理员" : this.TargetUser.EmployeeName,
                    SenderCustomerId = SsmClientCommon.UserEnv.LoginInfo.User.CustomerId,
                    SenderUserId = SsmClientCommon.UserEnv.LoginInfo.User.AutoId,
                    SenderCustomerName = SsmClientCommon.UserEnv.LoginInfo.User.CustomerName,
                    SenderUserName = SsmClientCommon.UserEnv.LoginInfo.User.IsAdmin ? "管理员" : SsmClientCommon.UserEnv.LoginInfo.User.EmployeeName
                };
                // A null Key signals failure, and Text then carries the reason. On failure the
                // reply text stays in the box so it can be resent.
                if ((ret = SsmClientCommon.UserEnv.AddMessage(msg)).Key == null)
                {
                    ExUI.ShowErrInfo("发送消息失败，信息：" + ret.Text);
                }
                else
                {
                    // The returned entity is shown and stored, not the local msg built above.
                    this.MessageList.Add(ret.Key);
                    this.ContentTb.AppendText(this.GetMsgText(ret.Key));
                    this.SetContentTbFocusToEnd();
                    this.ResponseTb.Text = null;
                    this.ResponseTb.Focus();
                }
            }
        }

        private void SetContentTbFocusToEnd()
        {
            // Places an empty caret at the end so ScrollToCaret brings the newest message into
            // view.
            this.ContentTb.SelectionStart = this.ContentTb.Text.Length;
            this.ContentTb.SelectionLength = 0;
            this.ContentTb.ScrollToCaret();
        }

        public EnOnlineUser TargetUser
        {
            get => 
                this.targetUser;
            set => 
                this.targetUser = value;
        }

        private IList<EnEMMessage> MessageList
        {
            get => 
                this.messageList;
            set => 
                this.messageList = value;
        }
    }
}
