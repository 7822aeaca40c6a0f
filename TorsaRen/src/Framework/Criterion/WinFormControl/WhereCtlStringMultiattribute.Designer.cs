namespace TorsaRen.Framework.Criterion.WinFormControl
{
	partial class WhereCtlStringMultiattribute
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
			this.ValueTb = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// CompareCb
			// 
			this.CompareCb.Visible = false;
			// 
			// ValueTb
			// 
			this.ValueTb.Location = new System.Drawing.Point(178, 2);
			this.ValueTb.Name = "ValueTb";
			this.ValueTb.Size = new System.Drawing.Size(138, 21);
			this.ValueTb.TabIndex = 4;
			this.ValueTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValueTb_KeyDown);
			// 
			// WhereCtlStringMultiattribute
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ValueTb);
			this.Name = "WhereCtlStringMultiattribute";
			this.Size = new System.Drawing.Size(345, 25);
			this.Load += new System.EventHandler(this.WhereCtlStringMultiattribute_Load);
			this.Controls.SetChildIndex(this.CompareCb, 0);
			this.Controls.SetChildIndex(this.ValueTb, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox ValueTb;
	}
}
