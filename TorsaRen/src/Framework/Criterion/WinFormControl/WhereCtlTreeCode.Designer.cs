namespace TorsaRen.Framework.Criterion.WinFormControl
{
    partial class WhereCtlTreeCode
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeTb = new System.Windows.Forms.TextBox();
            this.SelectCodeBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.cbCompare_SelectedIndexChanged);
            // 
            // CodeTb
            // 
            this.CodeTb.Location = new System.Drawing.Point(178, 2);
            this.CodeTb.Name = "CodeTb";
            this.CodeTb.Size = new System.Drawing.Size(134, 21);
            this.CodeTb.TabIndex = 4;
            this.CodeTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CodeTb_KeyDown);
            // 
            // SelectCodeBtn
            // 
            this.SelectCodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectCodeBtn.Font = new System.Drawing.Font("SimSun", 5.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SelectCodeBtn.Location = new System.Drawing.Point(314, 2);
            this.SelectCodeBtn.Name = "SelectCodeBtn";
            this.SelectCodeBtn.Size = new System.Drawing.Size(28, 21);
            this.SelectCodeBtn.TabIndex = 5;
            this.SelectCodeBtn.Text = "...";
            this.SelectCodeBtn.UseVisualStyleBackColor = true;
            this.SelectCodeBtn.Click += new System.EventHandler(this.SelectCodeBtn_Click);
            // 
            // WhereCtlCodeCb_Tree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CodeTb);
            this.Controls.Add(this.SelectCodeBtn);
            this.Name = "WhereCtlCodeCb_Tree";
            this.Size = new System.Drawing.Size(345, 25);
            this.Text = "设计中";
            this.Load += new System.EventHandler(this.WhereCtlCodeTree_Load);
            this.Controls.SetChildIndex(this.SelectCodeBtn, 0);
            this.Controls.SetChildIndex(this.CodeTb, 0);
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
