namespace TorsaRen.Framework.Criterion.WinFormControl
{
    partial class WhereCtlInt
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.TopCb = new System.Windows.Forms.CheckBox();
            this.LowCb = new System.Windows.Forms.CheckBox();
            this.LowUd = new System.Windows.Forms.NumericUpDown();
            this.TopUd = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.LowUd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopUd)).BeginInit();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(271, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "--";
            // 
            // TopCb
            // 
            this.TopCb.AutoSize = true;
            this.TopCb.Location = new System.Drawing.Point(353, 5);
            this.TopCb.Name = "TopCb";
            this.TopCb.Size = new System.Drawing.Size(15, 14);
            this.TopCb.TabIndex = 12;
            this.TopCb.UseVisualStyleBackColor = true;
            // 
            // LowCb
            // 
            this.LowCb.AutoSize = true;
            this.LowCb.Location = new System.Drawing.Point(250, 5);
            this.LowCb.Name = "LowCb";
            this.LowCb.Size = new System.Drawing.Size(15, 14);
            this.LowCb.TabIndex = 11;
            this.LowCb.UseVisualStyleBackColor = true;
            // 
            // LowUd
            // 
            this.LowUd.Location = new System.Drawing.Point(184, 2);
            this.LowUd.Name = "LowUd";
            this.LowUd.Size = new System.Drawing.Size(60, 21);
            this.LowUd.TabIndex = 14;
            // 
            // TopUd
            // 
            this.TopUd.Location = new System.Drawing.Point(294, 2);
            this.TopUd.Name = "TopUd";
            this.TopUd.Size = new System.Drawing.Size(53, 21);
            this.TopUd.TabIndex = 15;
            // 
            // WhereCtlInt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TopUd);
            this.Controls.Add(this.LowUd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TopCb);
            this.Controls.Add(this.LowCb);
            this.Name = "WhereCtlInt";
            this.Size = new System.Drawing.Size(380, 25);
            this.Text = "设计中";
            this.Load += new System.EventHandler(this.WhereCtlInt_Load);
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.Controls.SetChildIndex(this.LowCb, 0);
            this.Controls.SetChildIndex(this.TopCb, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.LowUd, 0);
            this.Controls.SetChildIndex(this.TopUd, 0);
            ((System.ComponentModel.ISupportInitialize)(this.LowUd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopUd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox TopCb;
        private System.Windows.Forms.CheckBox LowCb;
        private System.Windows.Forms.NumericUpDown LowUd;
        private System.Windows.Forms.NumericUpDown TopUd;
    }
}
