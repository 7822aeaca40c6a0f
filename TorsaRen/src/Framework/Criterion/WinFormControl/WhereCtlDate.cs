/*
 * A date filter row. The user picks a comparison kind in CompareCb and then either sets a low and
 * a top date with include flags, or, for the relative kind, picks a period in CompareByNowCb that
 * fills both pickers from the current date. WhereAtom reads the controls into a WhereNodeDate and
 * loads one back into them, and Value wraps it as IWhereNode. Edits to a picker, a check box, the
 * comparison or the period each end in OnWhereChanged(Value), so listeners receive a newly built
 * node. The arrow buttons move the whole range back or forward by its own length.
 */
using TorsaRen.Extend;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using TorsaRen.Extend.ControlEx;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    /// <summary>
    /// 日期比较控件
    /// </summary>
    [System.ComponentModel.ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlDate : WhereCtlBase, ICanRemWhereControl, IWhereControl
    {
        private DateTimePicker LowDtp;
        private DateTimePicker TopDtp;
        private CheckBox LowCb;
        private CheckBox TopCb;
        private ToolTip toolTip1;
        private Label label2;
        private ComboBox CompareByNowCb;
        private Button PreviousBtn;
        private Button NextBtn;
        public WhereCtlDate()
            : base()
        {
            InitializeComponent();
            // Each item is a KeyText pair, and WhereAtom and its setter match on Key only. The
            // empty Invalid entry stands for no filter and makes GetRemWhereNode return null.
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.CompareByNow, "相对时间"));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.Equal, "等于"));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.StartsWith, "开始于"));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.Contains, "期间于"));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.EndsWith, "结束于"));
            CompareCb.Items.Add(new KeyText<DateCompare>(DateCompare.UnEqual, "不等于"));

            // Setting index 0 raises CompareByNowCb_SelectedIndexChanged through the designer
            // wiring, which fills both pickers for the first period. The direct call after it
            // applies the enable rules for the still empty CompareCb, which disables every date
            // control and CompareByNowCb.
            CompareByNowCb.SelectedIndex = 0;
            CompareCb_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// 重写清除方法
        /// </summary>
        public override void Clear()
        {
            // Index -1 goes through the comparison handler and disables the date controls.
            // Resetting the period refills the pickers only if its index actually changes. The
            // check boxes keep their state.
            CompareCb.SelectedIndex = -1;
            CompareByNowCb.SelectedIndex = 0;
        }

        private void WhereDate_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            _Resize();
            // Load-time defaults are both bounds included and the current month. The assignments
            // raise LowDtp_ValueChanged when they change a value, and so reach OnWhereChanged.
            LowCb.Checked = true;
            TopCb.Checked = true;
            LowDtp.Value = DateTime.Now.getFirstDateOfMonth();
            TopDtp.Value = DateTime.Now.getLastDateOfMonth();
        }


        protected override void _Resize()
        {
            base._Resize();
            // A null LowCb means the child controls do not exist yet, so returning here avoids a
            // NullReferenceException.
            if (LowCb == null)
                return;
            // The check boxes and pickers are centred vertically in the row. The buttons copy the
            // picker's top and height so they line up with it.
            LowCb.Top = (Height - LowCb.Height) / 2;
            TopCb.Top = LowCb.Top;
            LowDtp.Top = ((Height - LowDtp.Height) / 2);
            TopDtp.Top = LowDtp.Top;
            PreviousBtn.Top = LowDtp.Top;
            NextBtn.Top = LowDtp.Top;
            PreviousBtn.Height = LowDtp.Height;
            NextBtn.Height = LowDtp.Height;

            // Widths are fixed. Each control is then placed 5 pixels after the right edge of the
            // one before it, in the order <<, low picker, low check box, dash, top picker, top
            // check box, >>, starting 15 pixels after CompareByNowCb, which takes CompareCb's
            // width.
            LowCb.Width = 15;
            TopCb.Width = 15;
            LowDtp.Width = 112;
            TopDtp.Width = 112;
            PreviousBtn.Width = 30;
            NextBtn.Width = 30;
            CompareByNowCb.Width = CompareCb.Width;
            PreviousBtn.Left = CompareByNowCb.Left + CompareByNowCb.Width + 15;
            LowDtp.Left = PreviousBtn.Left + PreviousBtn.Width + 5;
            LowCb.Left = LowDtp.Left + LowDtp.Width + 5;
            label2.Left = LowCb.Left + LowCb.Width + 5;
            TopDtp.Left = label2.Left + label2.Width + 5;
            TopCb.Left = TopDtp.Left + TopDtp.Width + 5;
            NextBtn.Left = TopCb.Left + TopCb.Width + 5;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeDate WhereAtom
        {
            get
            {
                // A new node is built on every read, so the result is a snapshot and editing it
                // does not change the controls.
                WhereNodeDate node = new WhereNodeDate() { Bind = BindProperty };
                if (CompareCb.SelectedItem == null)
                    node.Compare = DateCompare.Invalid;
                else node.Compare = ((KeyText<DateCompare>)CompareCb.SelectedItem).Key;
                // The period is the combo index cast to DateCompareByNow, so the item order must
                // match the enum order. With no selection the index -1 is cast unchanged.
                node.CompareByNow = (DateCompareByNow)CompareByNowCb.SelectedIndex;
                // Only the Date part is kept, so the time of day never reaches the node.
                // CompareValue mirrors the low picker, which is the only picker enabled for Equal
                // and UnEqual.
                node.CompareValueLow = LowDtp.Value.Date;
                node.CompareValueTop = TopDtp.Value.Date;
                node.CompareValue = LowDtp.Value.Date;
                node.IncludeLow = LowCb.Checked;
                node.IncludeTop = TopCb.Checked;
                return node;
            }
            set
            {
                if (value == null)
                {
                    // The direct handler call refreshes the enable state and notifies listeners
                    // even when the index was already -1 and no change event fired.
                    CompareCb.SelectedIndex = -1;
                    CompareByNowCb.SelectedIndex = 0;
                    CompareCb_SelectedIndexChanged(null, null);
                }
                else
                {
                    // If no item's Key equals value.Compare, the current selection stays as it
                    // was.
                    foreach (KeyText<DateCompare> item in CompareCb.Items)
                    {
                        if (item.Key == value.Compare)
                        {
                            CompareCb.SelectedItem = item;
                            break;
                        }
                    }
                    // Only periods from Today through ForAYear are applied. Any other value leaves
                    // CompareByNowCb unchanged instead of selecting an index that does not exist.
                    if (value.CompareByNow >= DateCompareByNow.Today && value.CompareByNow <= DateCompareByNow.ForAYear)
                        CompareByNowCb.SelectedIndex = (int)value.CompareByNow;
                    // For Equal and UnEqual the single date is held in CompareValue, so it is
                    // copied into CompareValueLow to show it in the low picker. This writes to the
                    // node that was passed in.
                    if (value.Compare == DateCompare.Equal || value.Compare == DateCompare.UnEqual)
                        value.CompareValueLow = value.CompareValue;
                    LowDtp.TrySetValue(value.CompareValueLow.Date);
                    TopDtp.TrySetValue(value.CompareValueTop.Date);
                    LowCb.Checked = value.IncludeLow;
                    TopCb.Checked = value.IncludeTop;
                    // The handler is called explicitly because assigning the item that is already
                    // selected raises no SelectedIndexChanged. For CompareByNow this call also
                    // recomputes both pickers from the current date, which replaces the dates just
                    // loaded.
                    CompareCb_SelectedIndexChanged(null, null);
                }
            }
        }

        public IWhereNode GetRemWhereNode()
        {
            WhereNodeDate node = WhereAtom;
            if (node.Compare == DateCompare.Invalid)
                return null;
            return node;
        }

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // A missing selection is treated as Invalid.
            KeyText<DateCompare> item = CompareCb.SelectedItem as KeyText<DateCompare>;
            DateCompare func = item == null ? DateCompare.Invalid : item.Key;
            CompareByNowCb.Enabled = func == DateCompare.CompareByNow;
            // Contains enables both bounds and the arrows. StartsWith enables the low bound and
            // its flag, and EndsWith the top bound and its flag. Equal and UnEqual enable only the
            // low picker. Invalid and CompareByNow enable none, because for the relative kind the
            // period sets the dates.
            switch (func)
            {
                case DateCompare.Invalid:
                case DateCompare.CompareByNow:
                    LowDtp.Enabled = false;
                    TopDtp.Enabled = false;
                    LowCb.Enabled = false;
                    TopCb.Enabled = false;
                    PreviousBtn.Enabled = false;
                    NextBtn.Enabled = false;
                    // Switching to the relative kind recomputes the range at once from the
                    // selected period.
                    if (func == DateCompare.CompareByNow)
                        CompareByNowCb_SelectedIndexChanged(null, null);
                    break;
                case DateCompare.Contains:
                    LowDtp.Enabled = true;
                    TopDtp.Enabled = true;
                    LowCb.Enabled = true;
                    TopCb.Enabled = true;
                    PreviousBtn.Enabled = true;
                    NextBtn.Enabled = true;
                    break;
                case DateCompare.EndsWith:
                    LowDtp.Enabled = false;
                    TopDtp.Enabled = true;
                    LowCb.Enabled = false;
                    TopCb.Enabled = true;
                    PreviousBtn.Enabled = false;
                    NextBtn.Enabled = false;
                    break;
                case DateCompare.Equal:
                    LowDtp.Enabled = true;
                    TopDtp.Enabled = false;
                    LowCb.Enabled = false;
                    TopCb.Enabled = false;
                    PreviousBtn.Enabled = false;
                    NextBtn.Enabled = false;
                    break;
                case DateCompare.StartsWith:
                    LowDtp.Enabled = true;
                    TopDtp.Enabled = false;
                    LowCb.Enabled = true;
                    TopCb.Enabled = false;
                    PreviousBtn.Enabled = false;
                    NextBtn.Enabled = false;
                    break;
                case DateCompare.UnEqual:
                    LowDtp.Enabled = true;
                    TopDtp.Enabled = false;
                    LowCb.Enabled = false;
                    TopCb.Enabled = false;
                    PreviousBtn.Enabled = false;
                    NextBtn.Enabled = false;
                    break;
            }
            // This fires even when only the enable state changed. After the CompareByNow refresh
            // above, listeners are notified a second time.
            OnWhereChanged(Value);
        }

        private void CompareByNowCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // Indexes that have no case below leave both pickers as they are but still raise
            // OnWhereChanged.
            DateCompareByNow type = (DateCompareByNow)CompareByNowCb.SelectedIndex;
            switch (type)
            {
                case DateCompareByNow.Today://今天
                    // Each picker assignment that changes a value raises LowDtp_ValueChanged, so
                    // one period change can notify listeners up to three times.
                    LowDtp.Value = DateTime.Now.Date;
                    TopDtp.Value = DateTime.Now.Date;
                    break;
                case DateCompareByNow.Yesterday://昨天
                    LowDtp.Value = DateTime.Now.Date.AddDays(-1);
                    TopDtp.Value = DateTime.Now.Date.AddDays(-1);
                    break;
                case DateCompareByNow.ThisWeek://本周
                    LowDtp.Value = DateTime.Now.getFirstDateOfWeek();
                    TopDtp.Value = DateTime.Now.getLastDateOfWeek();
                    break;
                case DateCompareByNow.LastWeek://上一周
                    // A previous period steps the current date back one unit and takes that unit's
                    // bounds. AddMonths(-1) on the 31st lands on the last day of the shorter
                    // month, which is still inside the previous month.
                    LowDtp.Value = DateTime.Now.AddDays(-7).getFirstDateOfWeek();
                    TopDtp.Value = DateTime.Now.AddDays(-7).getLastDateOfWeek();
                    break;
                case DateCompareByNow.ThisMonth://本月
                    LowDtp.Value = DateTime.Now.getFirstDateOfMonth();
                    TopDtp.Value = DateTime.Now.getLastDateOfMonth();
                    break;
                case DateCompareByNow.LastMonth://上一月
                    LowDtp.Value = DateTime.Now.AddMonths(-1).getFirstDateOfMonth();
                    TopDtp.Value = DateTime.Now.AddMonths(-1).getLastDateOfMonth();
                    break;
                case DateCompareByNow.ThisYear://本年
                    LowDtp.Value = DateTime.Now.getFirstDateOfYear();
                    TopDtp.Value = DateTime.Now.getLastDateOfYear();
                    break;
                case DateCompareByNow.LastYear://上一年
                    LowDtp.Value = DateTime.Now.AddYears(-1).getFirstDateOfYear();
                    TopDtp.Value = DateTime.Now.AddYears(-1).getLastDateOfYear();
                    break;
            }
            OnWhereChanged(Value);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWhereNode Value
        {
            get
            {
                return WhereAtom;
            }
            set
            {
                // A node that is not a WhereNodeDate, including null, resets the control through
                // the null branch of WhereAtom.
                if ((value is WhereNodeDate))
                    WhereAtom = value as WhereNodeDate;
                else WhereAtom = null;
            }
        }



        #region 日期前移事件=========================================================================
        /// <summary>
        /// Both pickers and both check boxes share this handler, so any edit to the range sends
        /// listeners a freshly built node.
        /// </summary>
        private void LowDtp_ValueChanged(object sender, EventArgs e)
        {
            OnWhereChanged(Value);
        }

        private void PreviousBtn_Click(object sender, EventArgs e)
        {
            DateTime low = LowDtp.Value.Date;
            DateTime top = TopDtp.Value.Date;
            // Reversed ranges are left alone. A low before 1900 is also left alone, which keeps
            // any shifted value well above DateTimePicker's minimum date.
            if (low > top || low < new DateTime(1900, 1, 1))
                return;
            // A range of whole months moves by its length in months. For a February-to-April range
            // the count is 4 - 2 + 1 = 3, so the range becomes November to January. Ranges longer
            // than 12 months do not move.
            if (low == low.getFirstDateOfMonth() && top == top.getLastDateOfMonth())
            {
                int dayDiff = top.Year * 12 + top.Month - (low.Year * 12 + low.Month) + 1;
                if (dayDiff > 12) return;
                LowDtp.Value = low.AddMonths(-dayDiff);
                // AddMonths keeps the day of the month where it can, so the 30th of April minus 3
                // months gives the 30th of January. getLastDateOfMonth restores the month end.
                TopDtp.Value = top.AddMonths(-dayDiff).getLastDateOfMonth();
            }
            else if (low == low.getFirstDateOfYear() && top == top.getLastDateOfYear())
            {
                // A range of whole years moves by its length in years, up to 100 years.
                int dayDiff = top.Year - low.Year + 1;
                if (dayDiff > 100) return;
                LowDtp.Value = low.AddYears(-dayDiff);
                TopDtp.Value = top.AddYears(-dayDiff).getLastDateOfYear();
            }
            else
            {
                // Any other range moves by its inclusive day count. A Monday-to-Sunday range
                // counts 6 + 1 = 7 days and moves back one week. Ranges over 1000 days do not
                // move.
                int dayDiff = (top - low).Days + 1;
                if (dayDiff > 1000) return;
                LowDtp.Value = low.AddDays(-dayDiff);
                TopDtp.Value = top.AddDays(-dayDiff);
            }
        }

        /// <summary>
        /// This mirrors PreviousBtn_Click with forward shifts. The guard rejects a top after 9900,
        /// which keeps shifted values clear of DateTimePicker's maximum date.
        /// </summary>
        private void NextBtn_Click(object sender, EventArgs e)
        {
            DateTime low = LowDtp.Value.Date;
            DateTime top = TopDtp.Value.Date;
            if (low > top || top > new DateTime(9900, 1, 1))
                return;
            if (low == low.getFirstDateOfMonth() && top == top.getLastDateOfMonth())
            {
                // For a February-to-April range the count is 3, so the range moves to May through
                // July, and the top is set to the 31st by getLastDateOfMonth.
                int dayDiff = top.Year * 12 + top.Month - (low.Year * 12 + low.Month) + 1;
                if (dayDiff > 12) return;
                LowDtp.Value = low.AddMonths(dayDiff);
                TopDtp.Value = top.AddMonths(dayDiff).getLastDateOfMonth();
            }
            else if (low == low.getFirstDateOfYear() && top == top.getLastDateOfYear())
            {
                int dayDiff = top.Year - low.Year + 1;
                if (dayDiff > 100) return;
                LowDtp.Value = low.AddYears(dayDiff);
                TopDtp.Value = top.AddYears(dayDiff).getLastDateOfYear();
            }
            else
            {
                int dayDiff = (top - low).Days + 1;
                if (dayDiff > 1000) return;
                LowDtp.Value = low.AddDays(dayDiff);
                TopDtp.Value = top.AddDays(dayDiff);
            }
        }
        #endregion
    }
}
