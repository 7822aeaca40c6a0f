namespace TorsaRen.Framework.Criterion.WinFormControl {
    partial class WhereEditPager {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhereEditPager));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.WhereLabel = new System.Windows.Forms.ToolStripLabel();
            this.WhereCb = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.SaveTs = new System.Windows.Forms.ToolStripButton();
            this.DeleteTs = new System.Windows.Forms.ToolStripButton();
            this.DefaultTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.QueryTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.pagerControl1 = new TorsaRen.Extend.ControlEx.PagerControl();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.WhereLabel,
            this.WhereCb,
            this.toolStripLabel2,
            this.SaveTs,
            this.DeleteTs,
            this.DefaultTs,
            this.toolStripLabel1,
            this.QueryTs,
            this.toolStripLabel3});
            this.toolStrip1.Location = new System.Drawing.Point(1, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(699, 30);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.DoubleClick += new System.EventHandler(this.toolStrip1_DoubleClick);
            // 
            // WhereLabel
            // 
            this.WhereLabel.AutoSize = false;
            this.WhereLabel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WhereLabel.ForeColor = System.Drawing.Color.Indigo;
            this.WhereLabel.Name = "WhereLabel";
            this.WhereLabel.Size = new System.Drawing.Size(58, 30);
            this.WhereLabel.Text = "条件：";
            // 
            // WhereCb
            // 
            this.WhereCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WhereCb.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WhereCb.Name = "WhereCb";
            this.WhereCb.Size = new System.Drawing.Size(180, 30);
            this.WhereCb.SelectedIndexChanged += new System.EventHandler(this.WhereCb_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(11, 27);
            this.toolStripLabel2.Text = " ";
            // 
            // SaveTs
            // 
            this.SaveTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveTs.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SaveTs.ForeColor = System.Drawing.Color.Indigo;
            this.SaveTs.Image = ((System.Drawing.Image)(resources.GetObject("SaveTs.Image")));
            this.SaveTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveTs.Name = "SaveTs";
            this.SaveTs.Size = new System.Drawing.Size(39, 27);
            this.SaveTs.Text = "保存";
            this.SaveTs.Click += new System.EventHandler(this.SaveTs_Click);
            // 
            // DeleteTs
            // 
            this.DeleteTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteTs.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DeleteTs.ForeColor = System.Drawing.Color.Indigo;
            this.DeleteTs.Image = ((System.Drawing.Image)(resources.GetObject("DeleteTs.Image")));
            this.DeleteTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteTs.Name = "DeleteTs";
            this.DeleteTs.Size = new System.Drawing.Size(39, 27);
            this.DeleteTs.Text = "移除";
            this.DeleteTs.Click += new System.EventHandler(this.DeleteTs_Click);
            // 
            // DefaultTs
            // 
            this.DefaultTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DefaultTs.Font = new System.Drawing.Font("宋体", 10.5F);
            this.DefaultTs.ForeColor = System.Drawing.Color.Indigo;
            this.DefaultTs.Image = ((System.Drawing.Image)(resources.GetObject("DefaultTs.Image")));
            this.DefaultTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DefaultTs.Name = "DefaultTs";
            this.DefaultTs.Size = new System.Drawing.Size(39, 27);
            this.DefaultTs.Text = "缺省";
            this.DefaultTs.Click += new System.EventHandler(this.DefaultTs_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(11, 27);
            this.toolStripLabel1.Text = " ";
            // 
            // QueryTs
            // 
            this.QueryTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.QueryTs.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.QueryTs.ForeColor = System.Drawing.Color.RoyalBlue;
            this.QueryTs.Image = ((System.Drawing.Image)(resources.GetObject("QueryTs.Image")));
            this.QueryTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.QueryTs.Name = "QueryTs";
            this.QueryTs.Size = new System.Drawing.Size(71, 27);
            this.QueryTs.Text = "查询数据";
            this.QueryTs.Click += new System.EventHandler(this.QueryTs_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(11, 27);
            this.toolStripLabel3.Text = " ";
            // 
            // pagerControl1
            // 
            this.pagerControl1.BackColor = System.Drawing.Color.Gainsboro;
            this.pagerControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagerControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(78)))), ((int)(((byte)(151)))));
            this.pagerControl1.JumpText = "Go";
            this.pagerControl1.Location = new System.Drawing.Point(1, 197);
            this.pagerControl1.Name = "pagerControl1";
            this.pagerControl1.PageIndex = 0;
            this.pagerControl1.PageSize = 100;
            this.pagerControl1.RecordCount = 0;
            this.pagerControl1.Size = new System.Drawing.Size(699, 29);
            this.pagerControl1.TabIndex = 1;
            this.pagerControl1.OnPageChanged += new System.EventHandler(this.pagerControl1_OnPageChanged);
            // 
            // WhereEditPager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pagerControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "WhereEditPager";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(701, 227);
            this.Load += new System.EventHandler(this.WherePanelUc_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel WhereLabel;
        private System.Windows.Forms.ToolStripComboBox WhereCb;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton SaveTs;
        private System.Windows.Forms.ToolStripButton DeleteTs;
        private System.Windows.Forms.ToolStripButton QueryTs;
        private System.Windows.Forms.ToolStripButton DefaultTs;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private TorsaRen.Extend.ControlEx.PagerControl pagerControl1;
    }
}
