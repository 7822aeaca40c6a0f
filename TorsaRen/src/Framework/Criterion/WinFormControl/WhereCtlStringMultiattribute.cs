/*
 * A criterion control that takes free text and wraps it, with the bound property, in a
 * multi-attribute string condition. The inherited compare drop-down is hidden and the text box is
 * laid over its position. Pressing Enter raises EnterKeyDown when the current condition is enabled
 * and a handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
	[ToolboxItem(typeof(ToolboxItem))]
	public partial class WhereCtlStringMultiattribute : WhereCtlBase, ICanRemWhereControl, IWhereControl
	{
		public WhereCtlStringMultiattribute() : base()
		{
			InitializeComponent();
		}

		protected override void _Resize()
		{
			base._Resize();
			if (ValueTb == null) return;
			ValueTb.Top = (this.Height - ValueTb.Height) / 2;
			ValueTb.Left = CompareCb.Left;
			// The text box runs from the compare box's left edge to 36 pixels short of the
			// control's right edge.
			ValueTb.Width = this.Width - ValueTb.Left - 28 - 8;
		}

		public event EventHandler EnterKeyDown;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IWhereNode Value { get => WhereAtom; set => WhereAtom = value as WhereNodeStringMultiattribute; }

        [
        Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public WhereNodeStringMultiattribute WhereAtom
		{
			get
			{
				// A new node is built from the text on every read, so later edits do not change
				// nodes already returned.
				return new WhereNodeStringMultiattribute(BindProperty, ValueTb.Text);
			}
			set
			{
				if (value == null)
				{
					ValueTb.Text = "";
				}
				else
					ValueTb.Text = value.CompareValue;
			}
		}

		public IWhereNode GetRemWhereNode()
		{
			// Empty text means no condition, so null is returned instead of a node.
			return string.IsNullOrEmpty(ValueTb.Text) ? null : WhereAtom;
		}

		private void ValueTb_KeyDown(object sender, KeyEventArgs e)
		{
			// Value builds a fresh node here, and Enabled is read from that node.
			if (e.KeyCode == Keys.Enter && Value.Enabled && EnterKeyDown != null)
				EnterKeyDown(this, e);
		}

		public void SetFocus()
		{
			// CompareCb is hidden here and never has a selection, so focus goes to the text box
			// directly.
			ValueTb.Focus();
		}

		private void WhereCtlStringMultiattribute_Load(object sender, EventArgs e)
		{
			if (this.DesignMode) return;
			_Resize();
		}
	}
}
