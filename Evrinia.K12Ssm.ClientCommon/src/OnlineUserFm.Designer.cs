namespace Evrinia.K12Ssm.ClientCommon
{
    partial class OnlineUserFm
    {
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
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.RefreshTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.PublishTs = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.MainTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 25);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(588, 323);
            this.MainGrid.TabIndex = 3;
            this.MainGrid.SelectionChanged += new System.EventHandler(this.MainGrid_SelectionChanged);
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshTs,
            this.toolStripSeparator1,
            this.PublishTs});
            this.MainTs.Location = new System.Drawing.Point(0, 0);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(588, 25);
            this.MainTs.TabIndex = 2;
            this.MainTs.TabStop = true;
            this.MainTs.Text = "toolStrip1";
            // 
            // RefreshTs
            // 
            this.RefreshTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RefreshTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshTs.Name = "RefreshTs";
            this.RefreshTs.Size = new System.Drawing.Size(35, 22);
            this.RefreshTs.Text = "刷新";
            this.RefreshTs.Click += new System.EventHandler(this.RefreshTs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // PublishTs
            // 
            this.PublishTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PublishTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PublishTs.Name = "PublishTs";
            this.PublishTs.Size = new System.Drawing.Size(59, 22);
            this.PublishTs.Text = "发送消息";
            this.PublishTs.ToolTipText = "发布";
            this.PublishTs.Click += new System.EventHandler(this.PublishTs_Click);
            // 
            // OnlineUserFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 348);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(596, 375);
            this.Name = "OnlineUserFm";
            this.Text = "在线用户列表";
            this.Load += new System.EventHandler(this.OnlineUserFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripButton RefreshTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
