/*
 * Edits a decimal range condition as one row of controls: the compare combo from WhereCtlBase, a
 * low and a top text box, and an include checkbox beside each. The selected comparison decides,
 * through CompareCb_SelectedIndexChanged, which inputs are enabled. The WhereAtom getter builds a
 * new WhereNodeDecimal from the current control state, and its setter pushes a node back into the
 * controls. When focus leaves either text box, its text is rewritten as a decimal, so input that
 * does not parse shows as 0.
 */
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlDecimal : WhereCtlBase, ICanRemWhereControl
    {
        /// <summary>
        /// Items are added in a fixed order with Invalid first, so index 0 is the blank entry.
        /// Calling the handler with nulls applies the Invalid case, so every input starts disabled.
        /// </summary>
        public WhereCtlDecimal()
        {
            InitializeComponent();

            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Equal, "等于"));
            // Keys reuse ValueCompare members. StartsWith is shown as greater-than, Contains as
            // between, and EndsWith as less-than; the enable rules and the stored node depend on
            // this mapping.
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.StartsWith, "大于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Contains, "两者之间"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.EndsWith, "小于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.UnEqual, "不等于"));

            CompareCb_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Places the controls left to right after CompareCb, 5 px apart. With CompareCb at Left 60
        /// and Width 100 and label2 17 wide: LowTb 170, LowCb 275, label2 295, TopTb 317, TopCb
        /// 422.
        /// </summary>
        protected override void _Resize()
        {
            base._Resize();
            // LowCb is null until InitializeComponent has run, so an earlier call places nothing.
            if (LowCb == null) return;

            // Centres vertically with integer division: Height 25 and a checkbox 14 tall give
            // (25-14)/2 = 5.
            LowCb.Top = (this.Height - LowCb.Height) / 2;
            LowTb.Top = (this.Height - LowTb.Height) / 2;
            TopCb.Top = LowCb.Top;
            TopTb.Top = LowTb.Top;

            LowCb.Width = 15;
            LowTb.Width = 100;
            TopCb.Width = LowCb.Width;
            TopTb.Width = LowTb.Width;

            LowTb.Left = CompareCb.Left + CompareCb.Width + 10;
            LowCb.Left = LowTb.Left + LowTb.Width + 5;
            label2.Left = LowCb.Left + LowCb.Width + 5;
            TopTb.Left = label2.Left + label2.Width + 5;
            TopCb.Left = TopTb.Left + TopTb.Width + 5;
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
                // Any node that is not a WhereNodeDecimal, null included, goes through the null
                // branch of WhereAtom.
                if (value is WhereNodeDecimal)
                    WhereAtom = value as WhereNodeDecimal;
                else
                    WhereAtom = null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeDecimal WhereAtom
        {
            // Each read builds a new node, so editing the returned node does not change the
            // controls.
            get
            {
                WhereNodeDecimal ret = new WhereNodeDecimal();
                ret.Bind = BindProperty;

                if (CompareCb.SelectedItem == null)
                    ret.Compare = ValueCompare.Invalid;
                else
                    ret.Compare = ((KeyText<ValueCompare>)CompareCb.SelectedItem).Key;

                // A fallback of 0 means empty or unparsable text reads as 0. CompareValue copies
                // the low value because equal and not-equal keep their single value there.
                ret.CompareValueLow = LowTb.Text.TryToDecimal(0);
                ret.CompareValueTop = TopTb.Text.TryToDecimal(0);
                ret.CompareValue = ret.CompareValueLow;
                ret.IncludeLow = LowCb.Checked;
                ret.IncludeTop = TopCb.Checked;
                return ret;
            }

            set
            {
                // Null only clears the combo selection; the text boxes and checkboxes keep their
                // contents.
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                    return;
                }

                // If no item's key matches, the previous selection stays.
                foreach (KeyText<ValueCompare> item in CompareCb.Items)
                    if (item.Key == value.Compare)
                    {
                        CompareCb.SelectedItem = item;
                        break;
                    }

                // Equal and not-equal keep their value in CompareValue, so it is copied into
                // CompareValueLow for display. The assignment also changes the node passed in.
                if ((value.Compare == ValueCompare.Equal) || (value.Compare == ValueCompare.UnEqual))
                    value.CompareValueLow = value.CompareValue;
                LowTb.Text = value.CompareValueLow.ToString();
                TopTb.Text = value.CompareValueTop.ToString();
                LowCb.Checked = value.IncludeLow;
                TopCb.Checked = value.IncludeTop;
            }
        }

        /// <summary>
        /// Returns null when no comparison is chosen, so an unset condition can be skipped;
        /// otherwise returns a new node, as WhereAtom does.
        /// </summary>
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeDecimal ret = this.WhereAtom;
            if (ret.Compare == ValueCompare.Invalid) return null;
            return ret;
        }

        /// <summary>
        /// Enables only the inputs the comparison reads. Equal and not-equal use the low box alone;
        /// greater-than uses the low box and its checkbox; less-than uses the top pair; between
        /// uses all four. Invalid or no selection disables everything.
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
                        LowTb.Enabled = true;
                        TopTb.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.StartsWith:
                    {
                        LowTb.Enabled = true;
                        TopTb.Enabled = false;
                        LowCb.Enabled = true;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.Contains:
                    {
                        LowTb.Enabled = true;
                        TopTb.Enabled = true;
                        LowCb.Enabled = true;
                        TopCb.Enabled = true;
                        break;
                    }
                case ValueCompare.EndsWith:
                    {
                        LowTb.Enabled = false;
                        TopTb.Enabled = true;
                        LowCb.Enabled = false;
                        TopCb.Enabled = true;
                        break;
                    }
                case ValueCompare.UnEqual:
                    {
                        LowTb.Enabled = true;
                        TopTb.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
                case ValueCompare.Invalid:
                    {
                        LowTb.Enabled = false;
                        TopTb.Enabled = false;
                        LowCb.Enabled = false;
                        TopCb.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// TopTb is wired to this handler too, so it works on sender. The text goes through
        /// CutNumberString and is parsed with 0 as fallback, so text that fails to parse becomes 0.
        /// </summary>
        private void LowTb_Leave(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.Text = tb.Text.CutNumberString().TryToDecimal(0).ToString();
        }

        /// <summary>
        /// Layout runs again when the control loads, outside the designer only.
        /// </summary>
        private void WhereCtlDecimal_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            _Resize();
        }
    }
}
