/*
 * Edits a whole-number range condition with the same layout and compare choices as the decimal
 * editor, but uses NumericUpDown spinners for the low and top values. Maximum and Minimum hold the
 * allowed bounds and push them into both spinners; each setter clamps against the other, so those
 * setters keep Minimum no greater than Maximum. WhereAtom reads the spinner values into a new
 * WhereNodeInt and writes a node back through TrySetValue. CompareCb_SelectedIndexChanged enables
 * only the inputs the chosen comparison uses.
 */
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlInt : WhereCtlBase, ICanRemWhereControl
    {
        /// <summary>
        /// The blank Invalid entry is at index 0. Calling the handler with nulls disables every
        /// input until a comparison is chosen.
        /// </summary>
        public WhereCtlInt()
        {
            InitializeComponent();

            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Equal, "等于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.StartsWith, "大于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Contains, "两者之间"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.EndsWith, "小于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.UnEqual, "不等于"));

            CompareCb_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same chain as the decimal editor. With CompareCb at Left 60 and Width 100 and label2 17
        /// wide: LowUd 170, LowCb 237, label2 257, TopUd 279, TopCb 346.
        /// </summary>
        protected override void _Resize()
        {
            base._Resize();
            // LowCb is null until InitializeComponent has run, so an earlier call exits without
            // touching the children.
            if (LowCb == null) return;

            LowCb.Top = (this.Height - LowCb.Height) / 2;
            LowUd.Top = (this.Height - LowUd.Height) / 2;
            TopCb.Top = LowCb.Top;
            TopUd.Top = LowUd.Top;

            LowCb.Width = 15;
            // Both spinners are set to 62 px here, overriding the designer widths of 60 and 53.
            LowUd.Width = 62;
            TopCb.Width = LowCb.Width;
            TopUd.Width = LowUd.Width;

            LowUd.Left = CompareCb.Left + CompareCb.Width + 10;
            LowCb.Left = LowUd.Left + LowUd.Width + 5;
            label2.Left = LowCb.Left + LowCb.Width + 5;
            TopUd.Left = label2.Left + label2.Width + 5;
            TopCb.Left = TopUd.Left + TopUd.Width + 5;
        }

        /// <summary>
        /// Layout runs again when the control loads, outside the designer only.
        /// </summary>
        private void WhereCtlInt_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            _Resize();
        }

        /// <summary>
        /// 最大值
        /// </summary>
        [Description("最大值")]
        private long _Maximum = 100;

        /// <summary>
        /// Starts at 100, matching NumericUpDown's own default Maximum, until the setter runs.
        /// </summary>
        public long Maximum
        {
            get { return _Maximum; }
            set
            {
                // A maximum below the current minimum is raised to it; with Minimum 10, setting 5
                // stores 10.
                if (value < Minimum)
                    value = Minimum;
                _Maximum = value;
                // Both spinners get the same bound, and NumericUpDown pulls a current Value above
                // the new Maximum down to it.
                LowUd.Maximum = value;
                TopUd.Maximum = value;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        [Description("最小值")]
        private long _Minimum = 0;

        /// <summary>
        /// Starts at 0, matching NumericUpDown's default Minimum.
        /// </summary>
        public long Minimum
        {
            get { return _Minimum; }
            set
            {
                // Mirror clamp: with Maximum 100, setting 150 stores 100.
                if (value > Maximum)
                    value = Maximum;
                _Minimum = value;
                LowUd.Minimum = value;
                TopUd.Minimum = value;
            }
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
                // Any node that is not a WhereNodeInt, null included, goes through the null branch
                // of WhereAtom.
                if (value is WhereNodeInt)
                    WhereAtom = value as WhereNodeInt;
                else
                    WhereAtom = null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeInt WhereAtom
        {
            // Each read builds a new node. Spinner decimals are cast to long, and CompareValue
            // mirrors the low spinner for equal and not-equal.
            get
            {
                WhereNodeInt ret = new WhereNodeInt();
                ret.Bind = BindProperty;

                if (CompareCb.SelectedItem == null)
                    ret.Compare = ValueCompare.Invalid;
                else
                    ret.Compare = ((KeyText<ValueCompare>)CompareCb.SelectedItem).Key;

                ret.CompareValueLow = (long)LowUd.Value;
                ret.CompareValueTop = (long)TopUd.Value;
                ret.CompareValue = (long)LowUd.Value;
                ret.IncludeLow = LowCb.Checked;
                ret.IncludeTop = TopCb.Checked;
                return ret;
            }

            set
            {
                // Null only clears the combo selection; the spinners and checkboxes keep their
                // values.
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                    return;
                }

                foreach (KeyText<ValueCompare> item in CompareCb.Items)
                    if (item.Key == value.Compare)
                    {
                        CompareCb.SelectedItem = item;
                        break;
                    }

                // Equal and not-equal keep their value in CompareValue, so it is copied into
                // CompareValueLow, which also changes the node passed in.
                if ((value.Compare == ValueCompare.Equal) || (value.Compare == ValueCompare.UnEqual))
                    value.CompareValueLow = value.CompareValue;
                // Setting NumericUpDown.Value directly throws outside Minimum..Maximum, so values
                // are passed through TrySetValue instead.
                LowUd.TrySetValue(value.CompareValueLow);
                TopUd.TrySetValue(value.CompareValueTop);
                LowCb.Checked = value.IncludeLow;
                TopCb.Checked = value.IncludeTop;
            }
        }

        /// <summary>
        /// Returns null when no comparison is chosen; otherwise returns a new node, as WhereAtom
        /// does.
        /// </summary>
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeInt ret = this.WhereAtom;
            if (ret.Compare == ValueCompare.Invalid) return null;
            return ret;
        }

        /// <summary>
        /// Same enable rules as the decimal editor: equal and not-equal use the low spinner only,
        /// greater-than the low pair, less-than the top pair, and between all four.
        /// </summary>
        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            KeyText<ValueCompare> kv = CompareCb.SelectedItem as KeyText<ValueCompare>;
            ValueCompare vc = (kv == null) ? ValueCompare.Invalid : kv.Key;

            switch (vc)
            {
                case ValueCompare.Equal:
                    {
                        LowUd.Enabled = true;
                        TopUd.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.StartsWith:
                    {
                        LowUd.Enabled = true;
                        TopUd.Enabled = false;
                        LowCb.Enabled = true;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.Contains:
                    {
                        LowUd.Enabled = true;
                        TopUd.Enabled = true;
                        LowCb.Enabled = true;
                        TopCb.Enabled = true;
                        break;
                    }
                case ValueCompare.EndsWith:
                    {
                        LowUd.Enabled = false;
                        TopUd.Enabled = true;
                        LowCb.Enabled = false;
                        TopCb.Enabled = true;
                        break;
                    }
                case ValueCompare.UnEqual:
                    {
                        LowUd.Enabled = true;
                        TopUd.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.Invalid:
                    {
                        LowUd.Enabled = false;
                        TopUd.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
            }
        }
    }
}
