namespace Evrinia.K12Ssm.ClientCommon
{
    partial class RegionalismSltFm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.OKBtn = new System.Windows.Forms.Button();
            this.RegionalismTree = new System.Windows.Forms.TreeView();
            this.TreeTs = new System.Windows.Forms.ToolStrip();
            this.TreeExpandTx = new System.Windows.Forms.ToolStripButton();
            this.TreeCollapseTs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.FindItemTb = new System.Windows.Forms.ToolStripTextBox();
            this.FindItemNextTs = new System.Windows.Forms.ToolStripButton();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.TreeTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OKBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 342);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(323, 56);
            this.panel1.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(139, 18);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "确定";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // RegionalismTree
            // 
            this.RegionalismTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegionalismTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.RegionalismTree.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RegionalismTree.HideSelection = false;
            this.RegionalismTree.ItemHeight = 18;
            this.RegionalismTree.Location = new System.Drawing.Point(0, 25);
            this.RegionalismTree.Name = "RegionalismTree";
            this.RegionalismTree.Size = new System.Drawing.Size(323, 317);
            this.RegionalismTree.TabIndex = 1;
            this.RegionalismTree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.RegionalismTree_DrawNode);
            this.RegionalismTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.RegionalismTree_NodeMouseDoubleClick);
            // 
            // TreeTs
            // 
            this.TreeTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TreeExpandTx,
            this.TreeCollapseTs,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.FindItemTb,
            this.FindItemNextTs});
            this.TreeTs.Location = new System.Drawing.Point(0, 0);
            this.TreeTs.Name = "TreeTs";
            this.TreeTs.Size = new System.Drawing.Size(323, 25);
            this.TreeTs.TabIndex = 88;
            this.TreeTs.Text = "toolStrip2";
            // 
            // TreeExpandTx
            // 
            this.TreeExpandTx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TreeExpandTx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TreeExpandTx.Name = "TreeExpandTx";
            this.TreeExpandTx.Size = new System.Drawing.Size(33, 22);
            this.TreeExpandTx.Text = "展开";
            this.TreeExpandTx.Click += new System.EventHandler(this.TreeExpandTx_Click);
            // 
            // TreeCollapseTs
            // 
            this.TreeCollapseTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TreeCollapseTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TreeCollapseTs.Name = "TreeCollapseTs";
            this.TreeCollapseTs.Size = new System.Drawing.Size(33, 22);
            this.TreeCollapseTs.Text = "折叠";
            this.TreeCollapseTs.Click += new System.EventHandler(this.TreeCollapseTs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(41, 22);
            this.toolStripLabel2.Text = "查找：";
            // 
            // FindItemTb
            // 
            this.FindItemTb.Name = "FindItemTb";
            this.FindItemTb.Size = new System.Drawing.Size(100, 25);
            this.FindItemTb.ToolTipText = "输入名称或拼音首字母查找";
            this.FindItemTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindItemTb_KeyDown);
            this.FindItemTb.TextChanged += new System.EventHandler(this.FindItemTb_TextChanged);
            // 
            // FindItemNextTs
            // 
            this.FindItemNextTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FindItemNextTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindItemNextTs.Name = "FindItemNextTs";
            this.FindItemNextTs.Size = new System.Drawing.Size(23, 22);
            this.FindItemNextTs.Text = ">>";
            this.FindItemNextTs.ToolTipText = "查找下一个(F3)";
            this.FindItemNextTs.Click += new System.EventHandler(this.FindItemNextTs_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(236, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // RegionalismSltFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 398);
            this.Controls.Add(this.RegionalismTree);
            this.Controls.Add(this.TreeTs);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(331, 425);
            this.Name = "RegionalismSltFm";
            this.Text = "选择区域";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegionalismSltFm_FormClosing);
            this.Load += new System.EventHandler(this.RegionalismSltFm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegionalismSltFm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.TreeTs.ResumeLayout(false);
            this.TreeTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView RegionalismTree;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.ToolStrip TreeTs;
        private System.Windows.Forms.ToolStripButton TreeExpandTx;
        private System.Windows.Forms.ToolStripButton TreeCollapseTs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox FindItemTb;
        private System.Windows.Forms.ToolStripButton FindItemNextTs;
        private System.Windows.Forms.Button CancelBtn;
    }
}
