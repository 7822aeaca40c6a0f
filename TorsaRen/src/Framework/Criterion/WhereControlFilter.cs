/*
 * A search box control. The user types or picks text in the combo box, and DoQuery raises Query
 * with a WhereList that holds one multi-attribute string condition over BindProperty, limited by
 * MaxResults. Non-empty search texts are remembered at the top of the combo list, most recent
 * first, up to MaxRemItems. While a query runs, the control is disabled and padded to last at
 * least QuerySleep milliseconds, and exceptions go to QueryExceptionHandler or an error box. The
 * layout puts the combo box to the right of the label, with its width capped by MaxEditWidth.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 添加Where控件附加的包含过滤记忆功能的控件
    /// </summary>
    [ToolboxItem(typeof(ToolboxItem))]
    [DefaultEvent("Query")]
    public partial class WhereControlFilter : UserControl
    {
        /// <summary>
        /// The defaults are set before InitializeComponent, but MaxDropDownItems can only be copied
        /// after it, once the combo box exists; it is copied only here.
        /// </summary>
        public WhereControlFilter()
        {
            QuerySleep = 500;

            MaxRemItems = 10;

            InitializeComponent();

            if (this.MaxRemItems > 0)
                this.CompareCb.MaxDropDownItems = this.MaxRemItems;
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        [Browsable(true)]
        [Description("显示的文本")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // The caption lives in the label, so Text shows what the label shows instead of the
            // UserControl's own text.
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// 文本预留的空间
        /// </summary>
        [Description("文本预留的空间")]
        public int TextSectionLength
        {
            get { return label1.Width; }
            set
            {
                // The combo box's Left depends on the label width, so the layout is recomputed
                // immediately.
                label1.Width = value;
                this.WhereControlFilter_Resize(null, null);
            }
        }

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        [Description("文本对齐方式")]
        public WhereContentAlignment TextAlign
        {
            // WhereContentAlignment is cast directly to and from ContentAlignment, so the two
            // enums must share numeric values.
            get { return (WhereContentAlignment)label1.TextAlign; }
            set { label1.TextAlign = (ContentAlignment)value; }
        }

        private int _MaxEditWidth;

        /// <summary>
        /// 输入框最大宽度
        /// </summary>
        [Description("输入框最大宽度")]
        public int MaxEditWidth
        {
            get { return _MaxEditWidth; }
            set
            {
                _MaxEditWidth = value;
                this.WhereControlFilter_Resize(null, null);
            }
        }

        /// <summary>
        /// Passed unchanged as the property list of the WhereNodeStringMultiattribute built in
        /// DoQuery.
        /// </summary>
        private string BindPropertyString;

        /// <summary>
        /// 绑定的属性, 为用','分隔的字符串
        /// </summary>
        [Description("绑定的属性, 为用','分隔的字符串")]
        public string BindProperty
        {
            get { return BindPropertyString; }
            set { BindPropertyString = value; }
        }

        private void WhereControlFilter_Load(object sender, EventArgs e)
        {
            this.WhereControlFilter_Resize(sender, e);
        }

        /// <summary>
        /// Example with the default sizes: control 215x25, label 83 wide, combo 20 high gives Left
        /// 88, Top (25-20)/2 = 2 by integer division, and width 215-88-5 = 122; with MaxEditWidth
        /// 100 the width becomes 100.
        /// </summary>
        private void WhereControlFilter_Resize(object sender, EventArgs e)
        {
            // Returns early if the combo box has not been created yet.
            if (this.CompareCb == null) return;

            //初始化名称位置
            this.CompareCb.Left = label1.Width + 5;
            this.CompareCb.Top = (this.Height - CompareCb.Height) / 2;

            //初始化输入框宽度和位置
            int tmpWidth = this.Width - this.CompareCb.Left - 5;
            if (this.MaxEditWidth > 0 && tmpWidth > this.MaxEditWidth) tmpWidth = this.MaxEditWidth;
            this.CompareCb.Width = tmpWidth;
        }

        public event EventHandler<WhereEventArgs> Query;

        /// <summary>
        /// Minimum duration of a query in milliseconds; 0 or less turns the padding off.
        /// </summary>
        int querySleep;
        /// <summary>
        /// 查询时延时
        /// </summary>
        [Description("查询时延时")]
        public int QuerySleep { get => querySleep; set => querySleep = value; }

        /// <summary>
        /// Passed to the WhereList constructor as its result limit.
        /// </summary>
        private int maxResults;
        /// <summary>
        /// 最大返回数据行
        /// </summary>
        [Description("最大返回数据行")]
        public int MaxResults { get => maxResults; set => maxResults = value; }

        /// <summary>
        /// 0 or less means the remembered list has no size limit.
        /// </summary>
        private int maxRemItems;
        /// <summary>
        /// 最大记忆行
        /// </summary>
        [Description("最大记忆行")]
        public int MaxRemItems { get => maxRemItems; set => maxRemItems = value; }

        public event EventHandler<QueryExceptionEventArgs> QueryExceptionHandler;

        private void CompareCb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.DoQuery();
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        public void DoQuery()
        {
            // With no subscriber, nothing happens at all; the text is not even remembered.
            if (Query == null) return;
            // Processes pending window messages before the text is read and the control is
            // disabled.
            Application.DoEvents();

            string whereText = ExString.SafeTrim(CompareCb.Text);

            // Empty text is not remembered, but the query is still raised with the empty text.
            if (!string.IsNullOrEmpty(whereText))
                this.UpdateRemItem(whereText);

            WhereEventArgs args = new WhereEventArgs();
            args.Value = new WhereList(this.MaxResults) { new WhereNodeStringMultiattribute(BindProperty, whereText) };
            args.RecordCount = -1;

            // Disabling the control keeps Enter or a list pick from starting another query while
            // the handler runs.
            this.Enabled = false;
            try
            {
                DateTime dtStart = DateTime.Now;
                Query(this, args);
                // Example: QuerySleep 500 and a handler taking 120 ms give a 380 ms sleep. The
                // sleep blocks the UI thread.
                if (QuerySleep > 0)
                {
                    TimeSpan ts = DateTime.Now - dtStart;
                    if (ts.TotalMilliseconds < QuerySleep) System.Threading.Thread.Sleep(QuerySleep - (int)ts.TotalMilliseconds);
                }
            }
            catch (Exception ex)
            {
                // Without a subscriber to QueryExceptionHandler, the message is shown through
                // ExUI.ShowErrInfo and the exception does not propagate.
                if (QueryExceptionHandler == null)
                    ExUI.ShowErrInfo("查询操作失败，信息：" + ex.Message);
                else
                {
                    QueryExceptionEventArgs args2 = new QueryExceptionEventArgs();
                    args2.Value = ex;
                    QueryExceptionHandler(this, args2);
                }
            }
            finally
            {
                // Runs even after a failure, so the control is never left disabled. It then moves
                // the caret to the length of the current selection and clears the selection.
                this.Enabled = true;
                this.CompareCb.Focus();

                this.CompareCb.SelectionStart = this.CompareCb.SelectedText.Length;
                this.CompareCb.SelectionLength = 0;
            }
        }

        /// <summary>
        /// 更新缓冲
        /// </summary>
        private void UpdateRemItem(string whereString)
        {
            // Scans from the end for an exact text match. If one is found, the loop moves it to
            // index 0 and breaks, leaving i non-negative. If none is found, i ends at -1 and the
            // text is inserted at the top instead.
            int i;
            for (i = this.CompareCb.Items.Count - 1; i >= 0; i--)
            {
                if (this.CompareCb.Items[i].ToString() == whereString)
                {
                    this.CompareCb.Items.RemoveAt(i);
                    this.CompareCb.Items.Insert(0, whereString);
                    // The handler is detached while index 0 is selected, because selecting would
                    // otherwise call DoQuery again from inside DoQuery.
                    this.CompareCb.SelectedIndexChanged -= CompareCb_SelectedIndexChanged;
                    this.CompareCb.SelectedIndex = 0;
                    this.CompareCb.SelectedIndexChanged += CompareCb_SelectedIndexChanged;
                    break;
                }
            }
            if (i < 0) this.CompareCb.Items.Insert(0, whereString);

            // At most one item is added per call, so removing only the last item keeps the count
            // within MaxRemItems.
            if (this.MaxRemItems > 0 && this.CompareCb.Items.Count > this.MaxRemItems)
                this.CompareCb.Items.RemoveAt(this.CompareCb.Items.Count - 1);
        }

        /// <summary>
        /// Picking a remembered item runs the query at once, which is why UpdateRemItem detaches
        /// this handler while it changes the selection.
        /// </summary>
        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DoQuery();
        }
    }
}
