/*
 * A tree-code filter row. CompareCb picks how a code is matched and CodeTb holds the code, and
 * WhereAtom turns them into a WhereNodeTreeCode or loads one back into them. The ... button is
 * shown only while SelectClick has subscribers. Clicking it asks them for a code through
 * WhereCodeEventArgsTree and, unless they cancel, puts that code in CodeTb. Pressing Enter in
 * CodeTb is passed on as EnterKeyDown.
 */
using TorsaRen.Extend;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    /// <summary>
    /// WhereControl
    /// </summary>
    [System.ComponentModel.DefaultEvent("SelectClick")]
    [System.ComponentModel.ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlTreeCode : WhereCtlBase, ICanRemWhereControl, IWhereControl
    {
        private TextBox CodeTb;
        private Button SelectCodeBtn;
        public WhereCtlTreeCode()
            : base()
        {
            InitializeComponent();
            // The empty Invalid entry at index 0 means no filter, and SelectCodeBtn_Click relies
            // on Include sitting at index 1. The direct handler call disables CodeTb until a
            // comparison is picked.
            CompareCb.Items.Add(new KeyText<TreeCodeCompare>(TreeCodeCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<TreeCodeCompare>(TreeCodeCompare.Include, "属于"));
            CompareCb.Items.Add(new KeyText<TreeCodeCompare>(TreeCodeCompare.Equal, "直属于"));
            CompareCb.Items.Add(new KeyText<TreeCodeCompare>(TreeCodeCompare.UnInclude, "不属于"));
            cbCompare_SelectedIndexChanged(null, null);
        }

        protected override void _Resize()
        {
            base._Resize();
            // A null CodeTb means the child controls do not exist yet.
            if (CodeTb == null) return;
            CodeTb.Top = (Height - CodeTb.Height) / 2;
            CodeTb.Left = CompareCb.Left + CompareCb.Width + 10;
            // CodeTb fills the space between CompareCb and the button, stopping 8 pixels short of
            // the button, but is never narrower than 30. At width 345 with CodeTb starting at 178
            // it gets 345 - 178 - 28 - 8 = 131.
            int value = (Width - CodeTb.Left) - SelectCodeBtn.Width - 8;
            CodeTb.Width = value > 30 ? value : 30;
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
                // Any other node type, or null, resets the comparison.
                if ((value is WhereNodeTreeCode))
                    WhereAtom = value as WhereNodeTreeCode;
                else WhereAtom = null;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeTreeCode WhereAtom
        {
            get
            {
                // A snapshot is built on every read, and the text is passed exactly as typed.
                WhereNodeTreeCode node = new WhereNodeTreeCode() { Bind = BindProperty };
                if (CompareCb.SelectedItem == null)
                    node.Compare = TreeCodeCompare.Invalid;
                else node.Compare = ((KeyText<TreeCodeCompare>)CompareCb.SelectedItem).Key;
                node.CompareValue = CodeTb.Text;
                return node;
            }
            set
            {
                if (value == null)
                {
                    // Index -1 disables CodeTb through the change handler but leaves its text in
                    // place.
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    // If no item's Key matches, the current comparison stays selected.
                    foreach (KeyText<TreeCodeCompare> item in CompareCb.Items)
                    {
                        if (item.Key == value.Compare)
                        {
                            CompareCb.SelectedItem = item;
                            break;
                        }
                    }
                    CodeTb.Text = value.CompareValue;
                }
            }
        }


        public IWhereNode GetRemWhereNode()
        {
            WhereNodeTreeCode node = WhereAtom;
            // Invalid means no filter, so callers receive null.
            if (node.Compare == TreeCodeCompare.Invalid)
                return null;
            return node;
        }


        private void cbCompare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // CodeTb is enabled only when a real comparison is selected.
            CodeTb.Enabled = CompareCb.SelectedItem != null && ((KeyText<TreeCodeCompare>)CompareCb.SelectedItem).Key != TreeCodeCompare.Invalid;
        }

        private void SelectCodeBtn_Click(object sender, EventArgs e)
        {
            if (_SelectClick == null)
                return;
            var args = new WhereCodeEventArgsTree();
            _SelectClick(this, args);
            if (args.Cancel)
                return;
            CodeTb.Text = args.Code;
            // When no comparison or the empty one is selected, a picked code switches the
            // comparison to Include at index 1 so the code takes effect.
            if (CompareCb.SelectedIndex <= 0)
                CompareCb.SelectedIndex = 1;
        }

        private event EventHandler<WhereCodeEventArgsTree> _SelectClick;

        /// <summary>
        /// The custom accessors keep the button's visibility in step with whether any handler is
        /// subscribed.
        /// </summary>
        public event EventHandler<WhereCodeEventArgsTree> SelectClick
        {
            add
            {
                _SelectClick += value;
                SetControlEnabled();
            }
            remove
            {
                _SelectClick -= value;
                SetControlEnabled();
            }
        }


        private void SetControlEnabled()
        {
            SelectCodeBtn.Visible = (_SelectClick != null && _SelectClick.GetInvocationList().Length > 0);
        }

        private void WhereCode_Tree_Load(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        public void SetFocus()
        {
            if (CompareCb.SelectedItem != null)
                CodeTb.Focus();
        }

        /// <summary>
        /// The new modifier hides an inherited member of the same name, so a handler receives this
        /// event only if it subscribes through this type.
        /// </summary>
        public new event EventHandler EnterKeyDown;

        private void CodeTb_KeyDown(object sender, KeyEventArgs e)
        {
            // The event is raised only when the node built from the current controls reports
            // Enabled and someone is subscribed.
            if (e.KeyCode == Keys.Enter && Value.Enabled && EnterKeyDown != null)
                EnterKeyDown(this, e);
        }



        /// <summary>
        /// This selects the Include comparison and sets the code text. If there is no Include item,
        /// the selection is left unchanged.
        /// </summary>
        public void SetValueEquals(string value)
        {
            foreach (KeyText<TreeCodeCompare> item in CompareCb.Items)
            {
                if (item.Key == TreeCodeCompare.Include)
                {
                    CompareCb.SelectedItem = item;
                    break;
                }
            }
            CodeTb.Text = value;
        }

        private void WhereCtlCodeTree_Load(object sender, EventArgs e)
        {
            // Layout runs only at run time.
            if (this.DesignMode)
                return;
            _Resize();
        }
    }

    /// <summary>
    /// SelectClick handlers fill this in: setting Cancel keeps CodeTb as it is, otherwise Code
    /// becomes its text.
    /// </summary>
    public class WhereCodeEventArgsTree : System.EventArgs
    {
        public bool Cancel { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }
    }
}
