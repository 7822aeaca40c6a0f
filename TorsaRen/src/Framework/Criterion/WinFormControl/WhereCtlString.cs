/*
 * WinForms editor for one text condition: the comparison combo box from WhereCtlBase plus a text
 * box. WhereAtom builds a new WhereNodeString from the current selection and text on every read,
 * and sets both controls from a node on write. Changes to either control raise OnWhereChanged with
 * that node. Enter raises EnterKeyDown only while the condition is enabled, i.e. the text is not
 * empty.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    /// <summary>
    /// 文本条件：比较方式 + 文本框，给出 WhereNodeString；文本为空时无条件
    /// </summary>
    [ToolboxItem(typeof(ToolboxItem))]
    public class WhereCtlString : WhereCtlBase, ICanRemWhereControl, IWhereControl
    {
        private TextBox ValueTb;

        public WhereCtlString() : base()
        {
            ValueTb = new TextBox { Name = "ValueTb", TabIndex = 4 };
            ValueTb.KeyDown += ValueTb_KeyDown;
            ValueTb.TextChanged += (s, e) => OnWhereChanged(Value);
            Controls.Add(ValueTb);
            // Index 0 brings the text box to the front of the z-order.
            Controls.SetChildIndex(ValueTb, 0);
            Size = new System.Drawing.Size(345, 25);
            CompareCb.Items.Add(new KeyText<StringCompare>(StringCompare.Contains, "包含"));
            CompareCb.Items.Add(new KeyText<StringCompare>(StringCompare.Equal, "等于"));
            CompareCb.Items.Add(new KeyText<StringCompare>(StringCompare.StartsWith, "开始于"));
            CompareCb.Items.Add(new KeyText<StringCompare>(StringCompare.EndsWith, "结束于"));
            CompareCb.Items.Add(new KeyText<StringCompare>(StringCompare.UnEqual, "不等于"));
            // Contains, the first item, is the default comparison.
            CompareCb.SelectedIndex = 0;
            CompareCb.SelectedIndexChanged += (s, e) => OnWhereChanged(Value);
            _Resize();
        }

        protected override void _Resize()
        {
            base._Resize();
            // Covers any _Resize call made before the constructor has assigned ValueTb.
            if (ValueTb == null) return;
            ValueTb.Top = (Height - ValueTb.Height) / 2;
            ValueTb.Left = CompareCb.Left + CompareCb.Width + 5;
            // The text box fills the space right of the combo, with an 8-pixel margin and a
            // 20-pixel minimum width.
            ValueTb.Width = Math.Max(20, Width - ValueTb.Left - 8);
        }

        public event EventHandler EnterKeyDown;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IWhereNode Value { get => WhereAtom; set => WhereAtom = value as WhereNodeString; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public WhereNodeString WhereAtom
        {
            get
            {
                var item = CompareCb.SelectedItem as KeyText<StringCompare>;
                return new WhereNodeString
                {
                    Bind = BindProperty,
                    Compare = item == null || ValueTb.Text.Length == 0 ? StringCompare.Invalid : item.Key,
                    CompareValue = ValueTb.Text
                };
            }
            set
            {
                // The text is set before the comparison, so TextChanged reports an intermediate
                // node first. A Compare value not found in the combo keeps the current selection.
                ValueTb.Text = value == null ? "" : value.CompareValue;
                if (value != null)
                    foreach (KeyText<StringCompare> item in CompareCb.Items)
                        if (item.Key == value.Compare)
                            CompareCb.SelectedItem = item;
            }
        }

        public IWhereNode GetRemWhereNode()
        {
            var node = WhereAtom;
            // Only enabled conditions are returned to be remembered.
            return node.Enabled ? node : null;
        }

        public override void Clear()
        {
            // Only the text is cleared; the selected comparison stays.
            ValueTb.Text = "";
        }

        public void SetFocus()
        {
            ValueTb.Focus();
        }

        private void ValueTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && Value.Enabled && EnterKeyDown != null)
                EnterKeyDown(this, e);
        }
    }
}
