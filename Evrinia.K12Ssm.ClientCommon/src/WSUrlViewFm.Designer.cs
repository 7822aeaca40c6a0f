namespace Evrinia.K12Ssm.ClientCommon
{
    partial class WSUrlViewFm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SettingBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SourceLab = new System.Windows.Forms.Label();
            this.UrlTb = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SettingBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(395, 61);
            this.panel1.TabIndex = 49;
            // 
            // SettingBtn
            // 
            this.SettingBtn.Location = new System.Drawing.Point(28, 16);
            this.SettingBtn.Name = "SettingBtn";
            this.SettingBtn.Size = new System.Drawing.Size(58, 24);
            this.SettingBtn.TabIndex = 0;
            this.SettingBtn.Text = "设置";
            this.SettingBtn.Click += new System.EventHandler(this.SettingBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(287, 17);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "关闭";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 55;
            this.label2.Text = "地址：";
            // 
            // SourceLab
            // 
            this.SourceLab.AutoSize = true;
            this.SourceLab.Location = new System.Drawing.Point(42, 102);
            this.SourceLab.Name = "SourceLab";
            this.SourceLab.Size = new System.Drawing.Size(125, 12);
            this.SourceLab.TabIndex = 54;
            this.SourceLab.Text = "应用服务器地址来源：";
            // 
            // UrlTb
            // 
            this.UrlTb.Location = new System.Drawing.Point(99, 65);
            this.UrlTb.Name = "UrlTb";
            this.UrlTb.Size = new System.Drawing.Size(254, 21);
            this.UrlTb.TabIndex = 53;
            // 
            // WSUrlViewFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 229);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SourceLab);
            this.Controls.Add(this.UrlTb);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(403, 256);
            this.Name = "WSUrlViewFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "服务器地址";
            this.Load += new System.EventHandler(this.WSUrlListFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button SettingBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label SourceLab;
        private System.Windows.Forms.TextBox UrlTb;
    }
}
