/*
 * Builds a topmost dialog in code that shows an error text read-only and takes an optional
 * description from the user. Send submits both to the shared service adapter, along with the
 * client application details and the current user id, and then closes with OK. Cancel or Esc
 * closes the dialog without sending anything. Callers set ExceptionMsg before showing the dialog
 * and read DialogResult afterwards to learn which way it ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12Ssm.Model;

namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// 软件出错时询问用户是否把错误信息（及用户的说明）发给厂商客服
    /// </summary>
    public class ClientConfirmExceptionToTSFm : Form
    {
        private TextBox ExceptionTb;
        private TextBox DescriptionTb;
        private Button SendBtn;
        private Button CancelBtn;

        public ClientConfirmExceptionToTSFm()
        {
            Text = "软件出错";
            ClientSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            var label1 = new Label { Text = "软件出错，请把错误信息发送给客服，以便改进：", Location = new Point(12, 12), AutoSize = true };
            ExceptionTb = new TextBox { Location = new Point(12, 36), Size = new Size(456, 180), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            var label2 = new Label { Text = "出错前您做了什么操作（可不填）：", Location = new Point(12, 226), AutoSize = true };
            DescriptionTb = new TextBox { Location = new Point(12, 248), Size = new Size(456, 64), Multiline = true };
            SendBtn = new Button { Text = "发送", Location = new Point(312, 322), Size = new Size(75, 23) };
            // Giving the button DialogResult.Cancel and also making it the form's CancelButton
            // means both a click and the Esc key close the form without running any send code.
            CancelBtn = new Button { Text = "不发送", Location = new Point(393, 322), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            SendBtn.Click += SendBtn_Click;
            Controls.AddRange(new Control[] { label1, ExceptionTb, label2, DescriptionTb, SendBtn, CancelBtn });
            CancelButton = CancelBtn;
        }

        /// <summary>
        /// Reads and writes the read-only box directly, so the text that is sent is exactly the
        /// text on screen.
        /// </summary>
        public string ExceptionMsg
        {
            get { return ExceptionTb.Text; }
            set { ExceptionTb.Text = value; }
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            var info = SsmClientCommon.ClientAppInfo;
            var clientInfo = new WSLoginParams
            {
                ClientAppId = info.ClientAppId,
                ClientAppVersion = info.ClientAppVersion,
                ClientHostName = info.ClientHostName,
                ClientOSVersion = info.ClientOSVersion
            };
            var env = SsmClientCommon.UserEnv;
            // With no session, or a session without login info, the user id sent is 0.
            long userId = env == null || env.LoginInfo == null ? 0 : env.LoginInfo.User.AutoId;
            // 发送失败由 CommitClientException 忽略，窗口照常关闭
            SsmClientCommon.WSAdapter.CommitClientException(clientInfo, userId, 0, ExceptionMsg, DescriptionTb.Text.Trim());
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
