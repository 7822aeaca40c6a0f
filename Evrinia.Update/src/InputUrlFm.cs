/*
 * Asks the user for the update server URL in a fixed-size, topmost dialog: the caller sets Url
 * beforehand to prefill the box and reads Url back after the dialog closes, getting the trimmed
 * text on OK and null otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.Update
{
    public class InputUrlFm : Form
    {

        public InputUrlFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 窗体装载
        /// </summary>
        private void InputUrlFm_Load(object sender, EventArgs e)
        {
            UrlTb.Text = Url;
            // Calling the handler directly covers text that does not change: a null Url leaves the
            // box empty, no TextChanged fires, and OK would otherwise stay enabled.
            UrlTb_TextChanged(null, null);
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void InputUrlFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path; the Cancel button, Escape and the close box give a result
            // other than OK, so only OK keeps the text.
            if (this.DialogResult == DialogResult.OK)
                Url = UrlTb.Text.Trim();
            else
                Url = null;
        }

        /// <summary>
        /// Url内容改变
        /// </summary>
        private void UrlTb_TextChanged(object sender, EventArgs e)
        {
            // Trimming first means whitespace-only input disables OK, so the button cannot be
            // clicked with a blank URL.
            OkBtn.Enabled = !string.IsNullOrEmpty(UrlTb.Text.Trim());
        }

        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputUrlFm));
            this.label1 = new System.Windows.Forms.Label();
            this.UrlTb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.InfoLab = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "输入自动更新服务器的URL";
            // 
            // UrlTb
            // 
            this.UrlTb.Location = new System.Drawing.Point(39, 44);
            this.UrlTb.Name = "UrlTb";
            this.UrlTb.Size = new System.Drawing.Size(420, 21);
            this.UrlTb.TabIndex = 1;
            this.UrlTb.TextChanged += new System.EventHandler(this.UrlTb_TextChanged);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(303, 95);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(384, 95);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // InfoLab
            // 
            this.InfoLab.AutoSize = true;
            this.InfoLab.Location = new System.Drawing.Point(39, 100);
            this.InfoLab.Name = "InfoLab";
            this.InfoLab.Size = new System.Drawing.Size(239, 12);
            this.InfoLab.TabIndex = 7;
            this.InfoLab.Text = "调用时可以传递参数：主程序名 服务器地址";
            // 
            // InputUrlFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(498, 141);
            this.Controls.Add(this.InfoLab);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.UrlTb);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputUrlFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入URL";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputUrlFm_FormClosing);
            this.Load += new System.EventHandler(this.InputUrlFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox UrlTb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label InfoLab;
    }
}
