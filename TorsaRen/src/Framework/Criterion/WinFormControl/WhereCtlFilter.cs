/*
 * Free-text filter control made of a caption label and an editable ComboBox that remembers recent
 * entries. Pressing Enter or picking a remembered item calls DoQuery. DoQuery trims the text,
 * moves the text to the top of the history, and wraps it in a WhereList sized by MaxResults,
 * holding one node bound to BindProperty. It then raises Query while the control is disabled and
 * pads each call to QuerySleep milliseconds. Exceptions go to QueryExceptionHandler or to an error
 * box. _Resize stretches the combo box across the remaining width, capped by MaxEditWidth.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    /// <summary>
    /// 文本过滤
    /// </summary>
    [DefaultEvent(nameof(Query)),
    ToolboxItem(typeof(ToolboxItem))]
    public class WhereCtlFilter : UserControl
    {
        private int _MaxEditWidth;
        protected System.Windows.Forms.ComboBox CompareCb;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public WhereCtlFilter()
        {
            // Defaults: each query takes at least 500 ms and the history keeps up to 10 entries;
            // MaxResults stays 0 unless it is set.
            QuerySleep = 500;

            MaxRemItems = 10;

            InitializeComponent();


            // This must follow InitializeComponent because CompareCb is created there; later
            // MaxRemItems assignments only change the history cap in UpdateRemItem, not this
            // drop-down height.
            if (MaxRemItems > 0) CompareCb.MaxDropDownItems = MaxRemItems;
        }

        #region 属性

        /// <summary>
        /// 显示的名字
        /// </summary>
        [Browsable(true),
        Description("显示的文本"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// 名称所占的长度
        /// </summary>
        [Description("文本预留的空间")]
        public int TextSectionLength
        {
            get { return label1.Width; }
            set { label1.Width = value; _Resize(); }
        }

        /// <summary>
        /// 标记对齐的方式
        /// </summary>
        [Description("文本对齐方式")]
        public WhereContentAlignment TextAlign
        {
            get { return (WhereContentAlignment)label1.TextAlign; }
            set { label1.TextAlign = (ContentAlignment)value; }
        }

        /// <summary>
        /// 输入框最大宽度
        /// </summary>
        [Description("输入框最大宽度")]
        public int MaxEditWidth
        {
            get { return _MaxEditWidth; }
            // Reapplies the layout at once, so a new cap takes effect immediately.
            set { _MaxEditWidth = value; _Resize(); }
        }

        /// <summary>
        /// 绑定的字段
        /// </summary>
        [Description("绑定的属性, 为用','分隔的字符串")]
        public string BindProperty { get; set; }
        #endregion

        private void WhereControlFilter_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            _Resize();
        }

        /// <summary>
        /// Places the combo box 5 px right of the label and stretches it to 5 px before the right
        /// edge, capped by MaxEditWidth when that is positive. Example: a width of 215 and a label
        /// of 83 give Left 88 and width 215-88-5 = 122; with MaxEditWidth 100 the width becomes
        /// 100.
        /// </summary>
        private void _Resize()
        {
            if (CompareCb == null) return;

            CompareCb.Left = label1.Width + 5;
            CompareCb.Top = (this.Height - CompareCb.Height) / 2;

            int theWidth;
            theWidth = this.Width - CompareCb.Left - 5;
            if (MaxEditWidth > 0 && theWidth > MaxEditWidth) theWidth = MaxEditWidth;
            CompareCb.Width = theWidth;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public event EventHandler<WhereEventArgs> Query;

        /// <summary>
        /// 查询时间
        /// </summary>
        [Description("查询时延时")]
        public int QuerySleep { get; set; }

        /// <summary>
        /// 返回数据的行数为多少
        /// </summary>
        [Description("最大返回数据行")]
        public int MaxResults { get; set; }

        /// <summary>
        /// 最大记忆行
        /// </summary>
        [Description("最大记忆行")]
        public int MaxRemItems { get; set; }

        #region Query 回调函数
        public event EventHandler<QueryExceptionEventArgs> QueryExceptionHandler;

        private void CompareCb_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a query from the keyboard; other keys just edit the text.
            if (e.KeyCode == Keys.Return) DoQuery();
        }

        public void DoQuery()
        {
            // Without a Query subscriber nothing happens, not even a history update.
            if (Query == null) return;

            // Lets pending window messages be processed before the query starts.
            Application.DoEvents();

            string theText;
            theText = CompareCb.Text.SafeTrim();
            // Empty text is still queried but is not added to the history.
            if (!String.IsNullOrEmpty(theText)) UpdateRemItem(theText);

            WhereEventArgs theTemp;
            theTemp = new WhereEventArgs();
            // The condition holds a single node that matches the text against BindProperty, which
            // is described as a comma-separated list of properties.
            theTemp.Value = new WhereList(MaxResults) { new WhereNodeStringMultiattribute(BindProperty, theText) };
            // RecordCount starts at -1 before the handlers run.
            theTemp.RecordCount = -1;
            // Input is blocked while Query runs; the finally block re-enables the control even
            // when the query throws.
            this.Enabled = false;
            try
            {
                DateTime theStart;
                theStart = DateTime.Now;
                Query(this, theTemp);

                // Pads a fast query to at least QuerySleep ms: a 120 ms query with QuerySleep 500
                // sleeps 380 ms on the UI thread, while slower queries are not delayed.
                if (QuerySleep > 0)
                {
                    TimeSpan theSleep = DateTime.Now - theStart;
                    if (theSleep.TotalMilliseconds < QuerySleep) System.Threading.Thread.Sleep(QuerySleep - ((int)theSleep.TotalMilliseconds));
                }
            }
            catch (Exception ex)
            {
                // With no QueryExceptionHandler the message is shown through ExUI.ShowErrInfo;
                // otherwise the exception is passed to the handler and nothing is shown.
                if (QueryExceptionHandler == null) ExUI.ShowErrInfo("查询操作失败，信息：" + ex.Message);
                else QueryExceptionHandler(this, new QueryExceptionEventArgs { Value = ex });
            }
            finally
            {
                this.Enabled = true;
                CompareCb.Focus();
                // 查询时会将combobox的文本清掉, 由此解决这个问题
                CompareCb.SelectionStart = CompareCb.SelectedText.Length;
                CompareCb.SelectionLength = 0;
            }
        }

        /// <summary>
        /// 将输入的信息进行处理
        /// </summary>
        /// <param name="whereString">输入的查询条件</param>
        private void UpdateRemItem(string whereString)
        {
            // Searches from the end; i stays at the matching index, or ends at -1 when no item
            // matches, which the check after the loop relies on.
            int i;
            for (i = CompareCb.Items.Count - 1; i >= 0; i--)
            {
                if (CompareCb.Items[i].ToString() == whereString)
                {
                    CompareCb.Items.RemoveAt(i);
                    CompareCb.Items.Insert(0, whereString);
                    // The handler is detached while the moved item is selected, so this selection
                    // does not start DoQuery again from inside DoQuery.
                    CompareCb.SelectedIndexChanged -= CompareCb_SelectedIndexChanged;
                    CompareCb.SelectedIndex = 0;
                    CompareCb.SelectedIndexChanged += CompareCb_SelectedIndexChanged;
                    break;
                }
            }

            // New text goes to the top, and the bottom item is dropped once the count exceeds
            // MaxRemItems (an 11th entry with MaxRemItems 10 removes the last one); a zero or
            // negative cap keeps every entry.
            if (i < 0) CompareCb.Items.Insert(0, whereString);
            if ((MaxRemItems > 0) && CompareCb.Items.Count > MaxRemItems) CompareCb.Items.RemoveAt(CompareCb.Items.Count - 1);
        }

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a remembered entry from the list runs the query immediately.
            DoQuery();
        }
        #endregion

        private void WhereCtlFilter_Resize(object sender, EventArgs e)
        {
            _Resize();
        }

        protected override void Dispose(bool disposing)
        {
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
            CompareCb = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            CompareCb.FormattingEnabled = true;
            CompareCb.Location = new System.Drawing.Point(89, 2);
            CompareCb.Name = "CompareCb";
            CompareCb.Size = new System.Drawing.Size(123, 20);
            CompareCb.TabIndex = 5;
            CompareCb.SelectedIndexChanged += CompareCb_SelectedIndexChanged;
            CompareCb.KeyDown += CompareCb_KeyDown;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Left;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 25);
            label1.TabIndex = 4;
            label1.Text = "WhereControl";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(CompareCb);
            this.Controls.Add(this.label1);
            this.Name = typeof(WhereCtlFilter).Name;
            this.Size = new System.Drawing.Size(87 + 123 + 5, 25);
            this.Load += new System.EventHandler(this.WhereControlFilter_Load);
            this.Resize += new System.EventHandler(this.WhereCtlFilter_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
