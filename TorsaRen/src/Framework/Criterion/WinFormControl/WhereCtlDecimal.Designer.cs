namespace TorsaRen.Framework.Criterion.WinFormControl
{
    partial class WhereCtlDecimal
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
            this.LowTb = new System.Windows.Forms.TextBox();
            this.TopTb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "--";
            // 
            // TopCb
            // 
            this.TopCb.AutoSize = true;
            this.TopCb.Location = new System.Drawing.Point(441, 5);
            this.TopCb.Name = "TopCb";
            this.TopCb.Size = new System.Drawing.Size(15, 14);
            this.TopCb.TabIndex = 17;
            this.TopCb.UseVisualStyleBackColor = true;
            // 
            // LowCb
            // 
            this.LowCb.AutoSize = true;
            this.LowCb.Location = new System.Drawing.Point(291, 5);
            this.LowCb.Name = "LowCb";
            this.LowCb.Size = new System.Drawing.Size(15, 14);
            this.LowCb.TabIndex = 16;
            this.LowCb.UseVisualStyleBackColor = true;
            // 
            // LowTb
            // 
            this.LowTb.Location = new System.Drawing.Point(178, 2);
            this.LowTb.Name = "LowTb";
            this.LowTb.Size = new System.Drawing.Size(100, 21);
            this.LowTb.TabIndex = 21;
            this.LowTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LowTb.Leave += new System.EventHandler(this.LowTb_Leave);
            // 
            // TopTb
            // 
            this.TopTb.Location = new System.Drawing.Point(335, 2);
            this.TopTb.Name = "TopTb";
            this.TopTb.Size = new System.Drawing.Size(100, 21);
            this.TopTb.TabIndex = 22;
            this.TopTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TopTb.Leave += new System.EventHandler(this.LowTb_Leave);
            // 
            // WhereCtlDecimal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TopTb);
            this.Controls.Add(this.LowTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TopCb);
            this.Controls.Add(this.LowCb);
            this.Name = "WhereCtlDecimal";
            this.Size = new System.Drawing.Size(460, 25);
            this.Text = "设计中";
            this.Load += new System.EventHandler(this.WhereCtlDecimal_Load);
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.Controls.SetChildIndex(this.LowCb, 0);
            this.Controls.SetChildIndex(this.TopCb, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.LowTb, 0);
            this.Controls.SetChildIndex(this.TopTb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox TopCb;
        private System.Windows.Forms.CheckBox LowCb;
        private System.Windows.Forms.TextBox LowTb;
        private System.Windows.Forms.TextBox TopTb;
    }
}
