namespace TorsaRen.Framework.Criterion.WinFormControl
{
    partial class WhereCtlGuidComboBox
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.SuspendLayout();
			// 
			// CompareCb
			// 
			this.CompareCb.Location = new System.Drawing.Point(88, 2);
			this.CompareCb.Size = new System.Drawing.Size(80, 20);
			this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
			// 
			// WhereCtlGuidComboBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WhereCtlCodeCb_Guid";
			this.Size = new System.Drawing.Size(180, 25);
			this.Load += new System.EventHandler(this.WhereCtlCodeGuidCb_Load);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
