/*
 * Edits an equal or not-equal condition on one whole number typed into a text box. Choosing the
 * blank entry in CompareCb disables the box. WhereAtom parses the trimmed text into a new
 * WhereNodeInt and reports Invalid when the text is not a number; its setter writes a node's
 * comparison and value back.
 */
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlIntTextBox : WhereCtlBase, ICanRemWhereControl
    {
        public WhereCtlIntTextBox()
        {
            InitializeComponent();

            // Index 0 is the blank Invalid entry; calling the handler with nulls starts with the
            // box disabled.
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Equal, "等于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.UnEqual, "不等于"));

            CompareCb_SelectedIndexChanged(null, null);
        }

        protected override void _Resize()
        {
            base._Resize();
            if (ValueTb == null) return;

            ValueTb.Top = (this.Height - ValueTb.Height) / 2;
            ValueTb.Left = CompareCb.Left + CompareCb.Width + 10;
            // The box fills the rest of the width less 38 px; with Width 345 and Left 183 it is
            // 345-183-38 = 124.
            ValueTb.Width = this.Width - ValueTb.Left - 28 - 10;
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
            get
            {
                WhereNodeInt ret = new WhereNodeInt();
                ret.Bind = BindProperty;

                string s = ValueTb.Text.Trim();
                // Parsing with two fallbacks detects failure. A valid number gives the same result
                // both times, while empty or unparsable text gives 0 and 1, which differ, so the
                // result is Invalid.
                if ((CompareCb.SelectedItem == null) || (s.TryToInt64(0) != s.TryToInt64(1)))
                    ret.Compare = ValueCompare.Invalid;
                else
                {
                    ret.Compare = ((KeyText<ValueCompare>)CompareCb.SelectedItem).Key;
                    ret.CompareValue = s.TryToInt64(0);
                }
                return ret;
            }

            set
            {
                // Null only clears the selection; the typed text stays.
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

                // The value is written whatever the comparison is.
                ValueTb.Text = value.CompareValue.ToString();
            }
        }

        /// <summary>
        /// Returns null when no comparison is chosen or the text is not a number.
        /// </summary>
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeInt ret = this.WhereAtom;
            if (ret.Compare == ValueCompare.Invalid) return null;
            return ret;
        }

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            KeyText<ValueCompare> kv = CompareCb.SelectedItem as KeyText<ValueCompare>;
            ValueCompare vc = (kv == null) ? ValueCompare.Invalid : kv.Key;

            // Any real comparison enables the box, since both choices need the value.
            ValueTb.Enabled = (vc != ValueCompare.Invalid);
        }

        private void WhereCtlIntTb_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            _Resize();
        }
    }
}
