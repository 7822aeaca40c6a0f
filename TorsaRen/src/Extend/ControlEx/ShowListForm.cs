/*
 * Shows a list in a modal, read-only grid dialog. Each static Show method builds a fresh form,
 * binds the list to the grid, sets the caption and blocks in ShowDialog until the user closes it.
 * The ShowValueList pair first wraps each item in a CString so that the items appear as text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

namespace TorsaRen.Extend.ControlEx
{
    public class ShowListForm : Form
    {
        private System.Windows.Forms.DataGridView dataGridView1;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ShowListForm()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// Wraps each string in a CString because the grid makes its columns from public
        /// properties. Bound directly, strings would show their properties rather than their text,
        /// so the wrapper exposes a single Value column. Example: {"a","b"} gives two rows under
        /// Value.
        /// </summary>
        public static void ShowValueList(IList<string> list, string title)
        {
            ShowListForm newForm = new ShowListForm();
            newForm.dataGridView1.DataSource = new CStringList(list);
            newForm.Text = title;
            newForm.ShowDialog();
        }
        /// <summary>
        /// Non-generic overload: each element is turned into text with ToStr before wrapping, so
        /// any element type shows as one Value column.
        /// </summary>
        public static void ShowValueList(IList list, string title)
        {
            ShowListForm newForm = new ShowListForm();
            newForm.dataGridView1.DataSource = new CStringList(list);
            newForm.Text = title;
            newForm.ShowDialog();
        }

        /// <summary>
        /// Binds the list as it is, so the columns are the public properties of the element type,
        /// not the strings themselves.
        /// </summary>
        public static void ShowList(IList<string> list, string title)
        {
            ShowListForm newForm = new ShowListForm();
            newForm.dataGridView1.DataSource = list;
            newForm.Text = title;
            newForm.ShowDialog();
        }
        public static void ShowList(IList list, string title)
        {
            ShowListForm newForm = new ShowListForm();
            newForm.dataGridView1.DataSource = list;
            newForm.Text = title;
            newForm.ShowDialog();
        }

        #region 
        /// <summary>
        /// Read-only holder whose single Value property is what the grid turns into a column.
        /// </summary>
        internal class CString
        {
            private string value;

            public CString(string value)
            {
                this.value = value;
            }

            public string Value
            {
                get { return value; }
            }
        }
        internal class CStringList : List<CString>
        {
            public CStringList(IList<string> list){
                foreach (string s in list)
                    Add(new CString(s));
            }
            public CStringList(IList list)
            {
                foreach (object s in list)
                    Add(new CString(s.ToStr()));
            }
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components were added; base Dispose still
            // releases the grid along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(629, 378);
            this.dataGridView1.TabIndex = 0;
            // 
            // ShowStringListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 378);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ShowStringListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ShowIListFm";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    
    }

}
