/*
 * Login dialog. OK rebuilds the service adapter from the current config, logs in through
 * SsmClientCommon.UserEnv, may start the client updater, and closes with DialogResult.OK. A failed
 * login keeps the dialog open with the server's message in the red label. Cancel closes through
 * the CancelButton binding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12Ssm.ClientCommon;
using Evrinia.K12Ssm.Model;

namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// 登录窗口：学校名称、登录名与密码，登录前可改服务器地址。登录成功时设置 VCClientAppCommon.LoginInfo；取消则不设置
    /// </summary>
    public class LoginFm : Form
    {
        internal TextBox CustomerNameTb;
        internal TextBox LoginIdTb;
        internal TextBox PasswordTb;
        internal Label MessageLab;
        internal Button OKBtn;
        internal Button CancelBtn;
        internal Button WSUrlBtn;

        public LoginFm()
        {
            InitializeComponent();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            MessageLab.Text = "正在登录...";
            // Pumps pending messages so the status text is painted before the blocking login call.
            Application.DoEvents();
            // 按当前服务器地址创建服务适配器
            SsmClientCommon.WSAdapter = VCClientAppCommon.CreateWSAdapter(VCClientAppCommon.Config);
            // The school name and login id are trimmed, but the password is sent exactly as typed.
            // The adapter is rebuilt just before this call, so an address changed in WSUrlViewFm
            // takes effect on this attempt.
            var result = SsmClientCommon.UserEnv.Login(CustomerNameTb.Text.Trim(), LoginIdTb.Text.Trim(), PasswordTb.Text);
            if (result.User == null)
            {
                // 登录失败：显示服务器返回的信息，窗口保留
                MessageLab.Text = result.Message == null || string.IsNullOrEmpty(result.Message.Content) ? "登录失败" : result.Message.Content;
                PasswordTb.Focus();
                return;
            }

            // Copied from UserEnv only after Login returned a user; MainFmVCStd reads it in its
            // constructor.
            VCClientAppCommon.LoginInfo = SsmClientCommon.UserEnv.LoginInfo;
            // 服务器要求更新时启动更新程序
            if (result.Message != null && result.Message.UpdateState != UpdateState.Non && !string.IsNullOrEmpty(result.Message.URL))
                SsmWinFmApp.UpdateClientApp(result.Message.URL);
            // DialogResult.OK is how the caller of ShowDialog learns that login succeeded; Close
            // then ends the modal loop.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void WSUrlBtn_Click(object sender, EventArgs e)
        {
            // 改过的地址由下次登录使用
            using (var fm = new WSUrlViewFm()) fm.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            this.CustomerNameTb = new TextBox();
            this.LoginIdTb = new TextBox();
            this.PasswordTb = new TextBox();
            this.MessageLab = new Label();
            this.OKBtn = new Button();
            this.CancelBtn = new Button();
            this.WSUrlBtn = new Button();
            this.SuspendLayout();
            var labels = new[] { "学校名称", "登录名", "密码" };
            var boxes = new[] { this.CustomerNameTb, this.LoginIdTb, this.PasswordTb };
            for (int i = 0; i < 3; i++)
            {
                this.Controls.Add(new Label() { Text = labels[i], Location = new Point(20, 23 + i * 32), Size = new Size(70, 20) });
                boxes[i].Location = new Point(95, 20 + i * 32);
                boxes[i].Size = new Size(220, 21);
                this.Controls.Add(boxes[i]);
            }
            this.PasswordTb.UseSystemPasswordChar = true;
            this.MessageLab.ForeColor = Color.Red;
            this.MessageLab.Location = new Point(20, 118);
            this.MessageLab.Size = new Size(300, 36);
            this.OKBtn.Text = "登录";
            this.OKBtn.Location = new Point(150, 160);
            this.OKBtn.Click += new EventHandler(this.OKBtn_Click);
            this.CancelBtn.Text = "取消";
            this.CancelBtn.Location = new Point(240, 160);
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.WSUrlBtn.Text = "服务器地址";
            this.WSUrlBtn.Location = new Point(20, 160);
            this.WSUrlBtn.Size = new Size(90, 23);
            this.WSUrlBtn.Click += new EventHandler(this.WSUrlBtn_Click);
            this.Controls.Add(this.MessageLab);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.WSUrlBtn);
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new Size(340, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "LoginFm";
            this.Text = "登录 - " + (VCClientAppCommon.AgencyInfo == null ? null : VCClientAppCommon.AgencyInfo.ProductName);
            this.ResumeLayout(false);
        }
    }
}
