namespace TorsaRen.Framework.Criterion.WinFormControl
{
	partial class WhereCtlStringComboBox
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
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WhereCtlStringCb";
			this.Size = new System.Drawing.Size(180, 25);
			this.Load += new System.EventHandler(this.WhereCtlStringCb_Load);
			this.ResumeLayout(false);
		}
	}
}
