/*
 * Dialog for editing the service URL. The caller sets WSUrl before showing it and reads WSUrl
 * after it closes, getting the trimmed text on OK and null otherwise. Test checks the typed URL
 * with WSAdapterImpl.TestService, and Query fills the box from WSAdapterImpl.GetK12VCWSUrl for the
 * current ClientAppId. OK and Test stay disabled while the box is blank or only whitespace.
 */
using System;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.K12Ssm.WSAdapter;

namespace Evrinia.K12Ssm.ClientCommon
{
	public class WSUrlConfigFm : Form
	{
		private TextBox ASUrlTb;
		private Button TestBtn;
		private Button OkBtn;
		private Button CancelBtn;
		private Label label1;
		private Button WSUrlQueryBtn;
		private System.ComponentModel.IContainer components = null;

		public WSUrlConfigFm()
		{
			InitializeComponent();
		}

		public string WSUrl { get; set; }

		private void ConnConfigFm_Load(object sender, EventArgs e)
		{
			ASUrlTb.Text = WSUrl;
			// Must run after the box is filled, because the initial text decides whether OK and
			// Test start enabled.
			SetControlEnabled();
		}


		private void SetControlEnabled()
		{
			OkBtn.Enabled = !string.IsNullOrEmpty(ASUrlTb.Text.Trim());
			TestBtn.Enabled = OkBtn.Enabled;
		}

		private void TestBtn_Click(object sender, EventArgs e)
		{
			var url = ASUrlTb.Text.Trim();
			var ki = WSAdapterImpl.TestService(url);
			if (ki.Key)
				TorsaRen.Extend.ExUI.ShowInfo("连接成功");
			else
				TorsaRen.Extend.ExUI.ShowErrInfo("连接失败，信息：" + ki.Text);
		}

		private void ConnConfigFm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Overwrites WSUrl on every close, so on Cancel the value set before showing is
			// replaced by null.
			this.WSUrl = (this.DialogResult == System.Windows.Forms.DialogResult.OK)
				? ASUrlTb.Text.Trim()
				: null
				;
		}

		private void Tb_TextChanged(object sender, EventArgs e)
		{
			SetControlEnabled();
		}

		private void WSUrlQueryBtn_Click(object sender, EventArgs e)
		{
			var ki = WSAdapterImpl.GetK12VCWSUrl(AgencyInfo.ClientAppId);
			// A null lookup clears the box, which then disables OK and Test through TextChanged.
			this.ASUrlTb.Text = (ki == null) ? null : ki.Key;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ASUrlTb = new System.Windows.Forms.TextBox();
			this.TestBtn = new System.Windows.Forms.Button();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.WSUrlQueryBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ASUrlTb
			// 
			this.ASUrlTb.Location = new System.Drawing.Point(43, 60);
			this.ASUrlTb.Name = "ASUrlTb";
			this.ASUrlTb.Size = new System.Drawing.Size(254, 21);
			this.ASUrlTb.TabIndex = 0;
			this.ASUrlTb.TextChanged += new System.EventHandler(this.Tb_TextChanged);
			// 
			// TestBtn
			// 
			this.TestBtn.Location = new System.Drawing.Point(303, 59);
			this.TestBtn.Name = "TestBtn";
			this.TestBtn.Size = new System.Drawing.Size(64, 23);
			this.TestBtn.TabIndex = 1;
			this.TestBtn.Text = "测试";
			this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(211, 107);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 23);
			this.OkBtn.TabIndex = 2;
			this.OkBtn.Text = "确定";
			this.OkBtn.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(292, 107);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "取消";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 12);
			this.label1.TabIndex = 11;
			this.label1.Text = "应用服务器地址：";
			// 
			// WSUrlQueryBtn
			// 
			this.WSUrlQueryBtn.Location = new System.Drawing.Point(43, 107);
			this.WSUrlQueryBtn.Name = "WSUrlQueryBtn";
			this.WSUrlQueryBtn.Size = new System.Drawing.Size(75, 23);
			this.WSUrlQueryBtn.TabIndex = 13;
			this.WSUrlQueryBtn.Text = "查询";
			this.WSUrlQueryBtn.UseVisualStyleBackColor = true;
			this.WSUrlQueryBtn.Click += new System.EventHandler(this.WSUrlQueryBtn_Click);
			// 
			// WSUrlConfigFm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 157);
			this.Controls.Add(this.WSUrlQueryBtn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.TestBtn);
			this.Controls.Add(this.ASUrlTb);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WSUrlConfigFm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "连接设置";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnConfigFm_FormClosing);
			this.Load += new System.EventHandler(this.ConnConfigFm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
