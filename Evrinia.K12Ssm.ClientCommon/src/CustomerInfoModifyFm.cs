/*
 * Dialog that shows the logged-in customer's registration details and, on OK, submits a change
 * request through SsmClientCommon.UserEnv.AddCustomerMR. Load fills the controls from
 * UserEnv.LoginInfo.Customer. FormClosing builds an EnEMCustomerMR from the trimmed boxes and
 * compares it with that same record. It keeps the dialog open when nothing changed or when the
 * submission fails. The kind combo box index is cast straight to CustomerKind, so list position
 * and enum value must agree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.K12Ssm.Model;

namespace Evrinia.K12Ssm.ClientCommon
{
    public class CustomerInfoModifyFm : Form
    {
        public CustomerInfoModifyFm()
        {
            InitializeComponent();
        }

        private Label label10;
        private TextBox ContacterTelephoneTb;
        private TextBox ContacterTb;
        private Label label9;
        private Button CancelBtn;
        private Button OKBtn;
        private TextBox CustomerTelephoneTb;
        private Label label5;
        private TextBox CustomerNameTb;
        private Label CustomerNameLab;
        private Label label11;
        private TextBox ContacterIMCodeTb;
        private Label label1;
        private Label label4;
        private ComboBox CustomerKindCbx;
        private TextBox RemarkTb;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        private void ModifyUserInfoFm_Load(object sender, EventArgs e)
        {
            // Replaces the four designer items with the CustomerKind descriptions; the index casts
            // below assume position i holds the description of enum value i.
            CustomerKindCbx.Items.Clear();
            foreach (var item in ExEnum.ListDescription<CustomerKind>())
                CustomerKindCbx.Items.Add(item.Text);

            var info = SsmClientCommon.UserEnv.LoginInfo.Customer;
            CustomerNameTb.Text = info.CustomerName;
            // Setting SelectedIndex throws if the stored kind's value is not a valid index into
            // the list just filled.
            CustomerKindCbx.SelectedIndex = (int)info.CustomerKind;
            CustomerTelephoneTb.Text = info.CustomerTelephone;
            ContacterTb.Text = info.Contacter;
            ContacterTelephoneTb.Text = info.ContacterTelephone;
            ContacterIMCodeTb.Text = info.ContacterIMCode;
        }

        private void ModifyUserInfoFm_FormClosing(object sender, FormClosingEventArgs e)
        {
			// Cancel or the window's close box closes without submitting anything.
			if (DialogResult != DialogResult.OK) return;

            // RemarkTb is never filled in Load, so Remark carries only what the user typed; with
            // no selection (-1) the kind falls back to enum value 0.
            var info = new EnEMCustomerMR()
            {
                CustomerId = SsmClientCommon.UserEnv.LoginInfo.User.CustomerId,
                CustomerName = CustomerNameTb.Text.Trim(),
                CustomerKind = (CustomerKind)((CustomerKindCbx.SelectedIndex >= 0) ? CustomerKindCbx.SelectedIndex : 0),
                CustomerTelephone = CustomerTelephoneTb.Text.Trim(),
                Contacter = ContacterTb.Text.Trim(),
                ContacterTelephone = ContacterTelephoneTb.Text.Trim(),
                ContacterIMCode = ContacterIMCodeTb.Text.Trim(),
                Remark = RemarkTb.Text.Trim()
            };

            var k12Info = SsmClientCommon.UserEnv.LoginInfo.Customer;
            // An empty box equals an item the server left null.
            // Remark is not compared, so a change to the remark alone counts as no change and is
            // refused.
            var isModified =
                info.CustomerName != (k12Info.CustomerName ?? "")
                || info.CustomerKind != k12Info.CustomerKind
                || info.CustomerTelephone != (k12Info.CustomerTelephone ?? "")
                || info.Contacter != (k12Info.Contacter ?? "")
                || info.ContacterTelephone != (k12Info.ContacterTelephone ?? "")
                || info.ContacterIMCode != (k12Info.ContacterIMCode ?? "");

            if (!isModified)
            {
                ExUI.ShowInfo("没有信息被修改");
                // Cancelling the close keeps the dialog open so the user can edit further or press
                // Cancel.
                e.Cancel = true;
                return;
            }

            // ret.Key is the success flag and ret.Text an optional server message; on failure the
            // close is cancelled so the user can retry.
            var ret = SsmClientCommon.UserEnv.AddCustomerMR(info);
            if (ret.Key)
                ExUI.ShowInfo("用户信息修改请求成功提交，等待管理员处理" + (string.IsNullOrEmpty(ret.Text) ? null : ", 信息: " + ret.Text));
            else
            {
                ExUI.ShowErrInfo("用户信息修改请求提交失败，错误：" + ret.Text);
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the four fixed CustomerKindCbx items set here are replaced at Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.label10 = new System.Windows.Forms.Label();
            this.ContacterTelephoneTb = new System.Windows.Forms.TextBox();
            this.ContacterTb = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CustomerTelephoneTb = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CustomerNameTb = new System.Windows.Forms.TextBox();
            this.CustomerNameLab = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ContacterIMCodeTb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CustomerKindCbx = new System.Windows.Forms.ComboBox();
            this.RemarkTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(51, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 81;
            this.label10.Text = "管理员电话：";
            // 
            // ContacterTelephoneTb
            // 
            this.ContacterTelephoneTb.Location = new System.Drawing.Point(134, 102);
            this.ContacterTelephoneTb.Name = "ContacterTelephoneTb";
            this.ContacterTelephoneTb.Size = new System.Drawing.Size(175, 21);
            this.ContacterTelephoneTb.TabIndex = 4;
            // 
            // ContacterTb
            // 
            this.ContacterTb.Location = new System.Drawing.Point(134, 71);
            this.ContacterTb.Name = "ContacterTb";
            this.ContacterTb.Size = new System.Drawing.Size(175, 21);
            this.ContacterTb.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(51, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 78;
            this.label9.Text = "管理员姓名：";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(353, 313);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 21);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(254, 313);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 21);
            this.OKBtn.TabIndex = 7;
            this.OKBtn.Text = "确定";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // CustomerTelephoneTb
            // 
            this.CustomerTelephoneTb.Location = new System.Drawing.Point(134, 190);
            this.CustomerTelephoneTb.Name = "CustomerTelephoneTb";
            this.CustomerTelephoneTb.Size = new System.Drawing.Size(175, 21);
            this.CustomerTelephoneTb.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(63, 194);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 74;
            this.label5.Text = "固定电话：";
            // 
            // CustomerNameTb
            // 
            this.CustomerNameTb.Location = new System.Drawing.Point(134, 41);
            this.CustomerNameTb.Name = "CustomerNameTb";
            this.CustomerNameTb.Size = new System.Drawing.Size(292, 21);
            this.CustomerNameTb.TabIndex = 0;
            // 
            // CustomerNameLab
            // 
            this.CustomerNameLab.AutoSize = true;
            this.CustomerNameLab.Location = new System.Drawing.Point(63, 45);
            this.CustomerNameLab.Name = "CustomerNameLab";
            this.CustomerNameLab.Size = new System.Drawing.Size(65, 12);
            this.CustomerNameLab.TabIndex = 72;
            this.CustomerNameLab.Text = "学校名称：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(63, 135);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 83;
            this.label11.Text = "管理员QQ：";
            // 
            // ContacterIMCodeTb
            // 
            this.ContacterIMCodeTb.Location = new System.Drawing.Point(134, 132);
            this.ContacterIMCodeTb.Name = "ContacterIMCodeTb";
            this.ContacterIMCodeTb.Size = new System.Drawing.Size(175, 21);
            this.ContacterIMCodeTb.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(315, 194);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 84;
            this.label1.Text = "注意加区号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(63, 165);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 167;
            this.label4.Text = "学校类型：";
            // 
            // CustomerKindCbx
            // 
            this.CustomerKindCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CustomerKindCbx.FormattingEnabled = true;
            this.CustomerKindCbx.Items.AddRange(new object[] {
            "试用",
            "免费用户",
            "正式用户",
            "锁定"});
            this.CustomerKindCbx.Location = new System.Drawing.Point(134, 161);
            this.CustomerKindCbx.Name = "CustomerKindCbx";
            this.CustomerKindCbx.Size = new System.Drawing.Size(175, 20);
            this.CustomerKindCbx.TabIndex = 1;
            // 
            // RemarkTb
            // 
            this.RemarkTb.Location = new System.Drawing.Point(134, 220);
            this.RemarkTb.Multiline = true;
            this.RemarkTb.Name = "RemarkTb";
            this.RemarkTb.Size = new System.Drawing.Size(292, 62);
            this.RemarkTb.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 169;
            this.label2.Text = "备注：";
            // 
            // CustomerInfoModifyFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 346);
            this.Controls.Add(this.RemarkTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CustomerKindCbx);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.ContacterIMCodeTb);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.ContacterTelephoneTb);
            this.Controls.Add(this.ContacterTb);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CustomerTelephoneTb);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CustomerNameTb);
            this.Controls.Add(this.CustomerNameLab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerInfoModifyFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改注册信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModifyUserInfoFm_FormClosing);
            this.Load += new System.EventHandler(this.ModifyUserInfoFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
