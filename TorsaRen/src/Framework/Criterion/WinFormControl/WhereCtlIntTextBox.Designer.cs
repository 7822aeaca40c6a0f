namespace TorsaRen.Framework.Criterion.WinFormControl
{
    partial class WhereCtlIntTextBox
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
            this.ValueTb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
            // 
            // ValueTb
            // 
            this.ValueTb.Location = new System.Drawing.Point(183, 2);
            this.ValueTb.Name = "ValueTb";
            this.ValueTb.Size = new System.Drawing.Size(140, 21);
            this.ValueTb.TabIndex = 4;
            // 
            // WhereCtlIntTb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ValueTb);
            this.Name = "WhereCtlIntTb";
            this.Size = new System.Drawing.Size(345, 25);
            this.Text = "设计中";
            this.Load += new System.EventHandler(this.WhereCtlIntTb_Load);
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.Controls.SetChildIndex(this.ValueTb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ValueTb;
    }
}
