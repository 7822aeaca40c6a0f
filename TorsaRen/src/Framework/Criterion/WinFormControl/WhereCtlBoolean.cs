/*
 * A criterion editor for a yes/no condition. A combo box offers an empty entry, 是 and 不是, each
 * carrying a BooleanCompare key, and the current choice becomes a WhereNodeBoolean bound to
 * BindProperty. WhereAtom reads and writes the selection, and Value wraps it for the generic
 * IWhereNode interface. Every selection change raises OnWhereChanged with the current node.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using TorsaRen;
using TorsaRen.Extend;
using System.ComponentModel.Design;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
	public partial class WhereCtlBoolean : WhereCtlBase, ICanRemWhereControl
    {
        public WhereCtlBoolean()
        {
            InitializeComponent();

            // The blank entry maps to Invalid, so choosing it means no condition at all.
            CompareCb.Items.Add(new KeyText<BooleanCompare>(BooleanCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<BooleanCompare>(BooleanCompare.IsTrue, "是"));
            CompareCb.Items.Add(new KeyText<BooleanCompare>(BooleanCompare.IsFalse, "不是"));
        }

        protected override void _Resize()
        {
            base._Resize();
            if (CompareCb == null) return;
            // Stretches the combo box to 12 pixels short of the right edge; with width 180 and
            // Left 88 it gets 80.
            CompareCb.Width = this.Width - CompareCb.Left - 12;
        }
       
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeBoolean WhereAtom
        {
            get
            {
                // A new node is built on each read from the current selection, so no node instance
                // is kept by the control.
                WhereNodeBoolean whereAtom = new WhereNodeBoolean();
                whereAtom.Bind = BindProperty;

                if (CompareCb.SelectedItem == null)
                    whereAtom.Compare = BooleanCompare.Invalid;
                else
                    whereAtom.Compare = ((KeyText<BooleanCompare>)CompareCb.SelectedItem).Key;
                return whereAtom;
            }
            set
            {
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    // A Compare value that matches no item leaves the current selection unchanged.
                    foreach (KeyText<BooleanCompare> _text in CompareCb.Items)
                        if (_text.Key == value.Compare)
                        {
                            CompareCb.SelectedItem = _text;
                            break;
                        }
                }
            }
        }
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeBoolean _node = WhereAtom;
            // Returns null when no comparison is chosen (nothing selected or the blank entry), so
            // this control adds no condition.
            return _node.Compare == BooleanCompare.Invalid ? null : _node;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWhereNode Value
        {
            get
            {
                return WhereAtom;
            }
            set
            {
                // Any other node type, or null, clears the selection.
                if (value is WhereNodeBoolean)
                    WhereAtom = value as WhereNodeBoolean;
                else
                    WhereAtom = null;
            }
        }
    

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWhereChanged(Value);
        }

        private void WhereCtlBoolean_Load(object sender, EventArgs e)
        {
            // Skipped in the designer; at run time the width is fitted once the control has
            // loaded.
            if (this.DesignMode) return;
            _Resize();
        }

    }
}
