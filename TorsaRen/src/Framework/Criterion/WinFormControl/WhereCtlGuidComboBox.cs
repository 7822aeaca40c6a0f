/*
 * A criterion editor that picks one Guid from a list supplied by the host through the LoadItems
 * event. The choice becomes a WhereNodeGuid with Equal, or with Invalid when nothing is chosen.
 * ReLoadItems rebuilds the list on Load and whenever ParentItem changes, so a host can make the
 * list depend on another selection. Setting WhereAtom first puts the Guid into the box and then
 * reloads, which lets the reload find and reselect it. Each selection change raises OnWhereChanged
 * with the current node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TorsaRen;
using TorsaRen.Extend;
using System.ComponentModel.Design;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    [DefaultEvent("LoadItems")]
    public partial class WhereCtlGuidComboBox : WhereCtlBase, ICanRemWhereControl
    {
        public WhereCtlGuidComboBox()
        {
            InitializeComponent();
        }

        protected override void _Resize()
        {
            base._Resize();
            if (CompareCb == null) return;
            // With the designer's width 180 and Left 88 this yields 80, the same width the
            // designer gives the box.
            CompareCb.Width = this.Width - CompareCb.Left - 12;
        }

        private void WhereCtlCodeGuidCb_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            _Resize();

            ReLoadItems();
        }

        private object _ParentItem;
        public object ParentItem
        {
            get
            {
                return _ParentItem;
            }
            set
            {
                // Equality on object is by reference, so only a different instance triggers a
                // reload; design mode never reloads.
                if (this.DesignMode || value == _ParentItem) return;
                _ParentItem = value;
                ReLoadItems();
            }
        }
        protected void ReLoadItems()
        {
            // Without a handler nothing is cleared, so the items already in the box stay as they
            // are.
            if (this.LoadItems == null) return;
            WhereCtlLoadItemsEventArgs_Guid valuesArgs = new WhereCtlLoadItemsEventArgs_Guid();
            valuesArgs.Parent = this.ParentItem;
            valuesArgs.Value = new List<KeyText<Guid>>();
            LoadItems(this, valuesArgs);

            // Read before Clear, because clearing drops the selected item that holds the previous
            // Guid.
            Guid? oldValue = GetSelectedValue();
            int newSelectItem = -1;
            CompareCb.Items.Clear();
            // The leading blank entry has a null key and stands for all; the rebuild adds it but
            // never selects it.
            CompareCb.Items.Add(new KeyText<Guid?>(null, ""));
            foreach (KeyText<Guid> _text in valuesArgs.Value)
            {
                if (String.IsNullOrEmpty(_text.Text)) throw new Exception("空行特殊约定为全部, Text不允许为空"); 
                int _arrIndex = CompareCb.Items.Add(new KeyText<Guid?>(_text.Key, _text.Text));
                // Only the first loaded item with the old Guid is reselected; if none matches, the
                // index stays -1 and nothing is selected.
                if (newSelectItem < 0 && oldValue != null && oldValue == _text.Key) newSelectItem = _arrIndex;
            }
            CompareCb.SelectedIndex = newSelectItem;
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
                if (value is WhereNodeGuid)
                    WhereAtom = value as WhereNodeGuid;
                else
                    WhereAtom = null;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeGuid WhereAtom
        {
            get
            {
                WhereNodeGuid whereAtom = new WhereNodeGuid();
                whereAtom.Bind = BindProperty;

                Guid? value = GetSelectedValue();
                if (value == null)
                    whereAtom.Compare = GuidCompare.Invalid;
                else
                {
                    whereAtom.Compare = GuidCompare.Equal;
                    whereAtom.CompareValue = value.Value;
                }
                return whereAtom;
            }
            set
            {
                if (value == null || value.Compare == GuidCompare.Invalid)
                {
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    Guid tmpValue = value.CompareValue;
                    // The temporary item and its selection give ReLoadItems an old value to match,
                    // so the reload selects the loaded item with this Guid. Without a LoadItems
                    // handler the temporary item, shown as the Guid text, remains selected.
                    CompareCb.SelectedIndex = CompareCb.Items.Add(new KeyText<Guid?>(tmpValue, tmpValue.ToString()));
                    ReLoadItems();
                }
            }
        }

        protected Guid? GetSelectedValue()
        {
            KeyText<Guid?> _value = CompareCb.SelectedItem as KeyText<Guid?>;
            if (_value == null) return null;
            return _value.Key;
        }

        public IWhereNode GetRemWhereNode()
        {
            IWhereNode _node = this.Value;
            // Null for Invalid, so an empty choice contributes no condition.
            return (_node as WhereNodeGuid).Compare == GuidCompare.Invalid ? null : _node;
        }
        public event EventHandler<WhereCtlLoadItemsEventArgs_Guid> LoadItems;

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWhereChanged(Value);
        }
    }

    /// <summary>
    /// Closes the generic load arguments over Guid so the LoadItems event has a concrete argument
    /// type.
    /// </summary>
    public class WhereCtlLoadItemsEventArgs_Guid : WhereCtlLoadItemsEventArgs<Guid>
    {
      
    }
}
