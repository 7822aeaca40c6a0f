/*
 * Dialog for editing one string value, such as a server address, which the caller reads back
 * through Value after the OK or Cancel button closes it. Setting SetObject renames the title and
 * the prompt label. Assigning Test enables the 测试 button, which runs that check on the current
 * text. OK stays disabled until the text is edited after the form is shown.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace TorsaRen.Extend.ControlEx
{
    public class SetUrlForm : Form
    {
        private Button btOk;
        private Button btTest;
        private TextBox textBox1;
        private Label label1;
        private System.ComponentModel.IContainer components = null;
        private Button btCancel;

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
            this.btOk = new System.Windows.Forms.Button();
            this.btTest = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Enabled = false;
            this.btOk.Location = new System.Drawing.Point(340, 129);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "确定";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btTest
            // 
            this.btTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTest.Enabled = false;
            this.btTest.Location = new System.Drawing.Point(458, 74);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(52, 23);
            this.btTest.TabIndex = 1;
            this.btTest.Text = "测试";
            this.btTest.UseVisualStyleBackColor = true;
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(95, 75);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(341, 21);
            this.textBox1.TabIndex = 2;
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "服务器地址：";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(435, 129);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SetStringForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 173);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btTest);
            this.Controls.Add(this.btOk);
            this.MaximumSize = new System.Drawing.Size(1024, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "SetStringForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置服务器地址";
            this.Shown += new System.EventHandler(this.SetStringForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TestValue test;
        public TestValue Test
        {
            get { return test; }
            set
            {
                test = value;
                // The test button is usable only while a check is assigned, and assigning null
                // disables it again.
                this.btTest.Enabled = (test != null);
            }
        }

        private string setObject;
        public string SetObject
        {
            get { return setObject; }
            set
            {
                this.setObject = value;
                this.Text = "设置 " + this.setObject;
                this.label1.Text = this.setObject + ": ";
            }
        }

        public string Value
        {
            get { return this.textBox1.Text; }
            set { this.textBox1.Text = value; }
        }

        public SetUrlForm()
        {
            InitializeComponent();
        }

        private void btTest_Click(object sender, EventArgs e)
        {
            // Passes the raw, untrimmed text to the assigned check and reports success or failure
            // in a message box.
            ExUI.ShowInfo("测试" + (Test(this.textBox1.Text) ? "成功" : "失败"));
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.btOk.Enabled = true;
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            this.textBox1.Text = this.textBox1.Text;
        }

        /// <summary>
        /// Assigning Value before the dialog is shown fires TextChanged and enables OK, so Shown
        /// disables it again to require a real edit.
        /// </summary>
        private void SetStringForm_Shown(object sender, EventArgs e)
        {
            this.btOk.Enabled = false;
        }
    }
}
