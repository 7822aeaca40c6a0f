/*
 * A WinForms dialog that shows a list of PropertyNameValue entries in a grid, with a close button.
 * The list must be assigned to Values before the form loads, because the Load handler builds the
 * column map and binds the list only once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;

namespace TorsaRen.Extend
{
    public class ExDbgPropertyValuesFm : Form
    {
        public ExDbgPropertyValuesFm()
        {
            InitializeComponent();
        }

        private IGridViewBind<PropertyNameValue> DataBind;

        protected DataGridView MainGrid;
        private Panel panel1;
        private Button CloseBtn;
        private IContainer components = null;

        public IList<PropertyNameValue> Values { get; set; }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ExDbgPropertyValuesFm_Load(object sender, EventArgs e)
        {
            DataBind = new GridViewBind<PropertyNameValue>(MainGrid, null, null, new GridBindMapProviderImpl("课表反馈",
                new GridBindColumnMap("PropertyName", "属性名", 200),
                new GridBindColumnMap("TypeName", "类型", 100),
                new GridBindColumnMap("Length", "长度", 50),
                new GridBindColumnMap("Value", "值", 1000)
                ));
            // Binding is done in Load, not in the constructor, so a Values list set by the caller
            // after construction is picked up. Reassigning Values after Load does not rebind.
            DataBind.Binding(this.Values);
        }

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.CloseBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 0);
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(540, 321);
            this.MainGrid.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 321);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 52);
            this.panel1.TabIndex = 7;
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseBtn.Location = new System.Drawing.Point(401, 17);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.Text = "关闭";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // ExDbgPropertyValuesFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 373);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "ExDbgPropertyValuesFm";
            this.Text = "对象属性值";
            this.Load += new System.EventHandler(this.ExDbgPropertyValuesFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
