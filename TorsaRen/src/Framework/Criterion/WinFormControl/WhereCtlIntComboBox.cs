/*
 * Picks one whole number from a list supplied by the host through the LoadItems event, giving an
 * equal-to condition, or none when the blank first entry is chosen. The combo holds a blank item
 * at index 0 followed by the loaded items, which is why the IItemsParentInt callbacks shift every
 * index by one. ReLoadItems raises LoadItems with ParentItem, rebuilds the list and reselects the
 * previous value if it is still there. It runs on Load, when ParentItem changes and after
 * WhereAtom is set.
 */
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [DefaultEvent("LoadItems")]
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    public partial class WhereCtlIntComboBox : WhereCtlBase, ICanRemWhereControl, IItemsParentInt
    {
        public WhereCtlIntComboBox()
        {
            // _Items is given this control as its IItemsParentInt parent and is created before
            // InitializeComponent.
            _Items = new CollectionIntItems(this);
            InitializeComponent();

            // Index 0 is the blank entry; the Item* methods below depend on this offset.
            CompareCb.Items.Add("");
        }

        protected override void _Resize()
        {
            base._Resize();
            if (CompareCb == null) return;

            // The combo stretches to 10 px short of the right edge; with Width 180 and Left 60 it
            // becomes 110 wide.
            CompareCb.Width = this.Width - CompareCb.Left - 10;
        }

        protected CollectionIntItems _Items;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.ListControlIntegerCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [Localizable(true)]
        [MergableProperty(false)]
        public CollectionIntItems Items
        {
            get { return _Items; }
        }

        private object _ParentItem;

        /// <summary>
        /// The blank entry is added back, so the +1 offset still holds after clearing.
        /// </summary>
        public void ItemClear()
        {
            CompareCb.Items.Clear();
            CompareCb.Items.Add("");
        }

        /// <summary>
        /// Collection index 0 maps to combo index 1, just after the blank entry.
        /// </summary>
        public void ItemInsert(int index, object value)
        {
            CompareCb.Items.Insert(index + 1, value);
        }

        public void ItemRemove(int index, object value)
        {
            CompareCb.Items.RemoveAt(index + 1);
        }

        public void ItemSet(int index, object oldValue, object newValue)
        {
            CompareCb.Items[index + 1] = newValue;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WhereNodeInt WhereAtom
        {
            get
            {
                WhereNodeInt ret = new WhereNodeInt();
                ret.Bind = BindProperty;
                // Only a selected KeyText<long?> with a key gives a condition. The blank entry
                // (null key), the plain string from the constructor, or no selection all give
                // Invalid.
                long? v = GetSelectedValue();
                if (v != null)
                {
                    ret.Compare = ValueCompare.Equal;
                    ret.CompareValue = v.Value;
                }
                else
                    ret.Compare = ValueCompare.Invalid;
                return ret;
            }

            set
            {
                if (value == null || value.Compare == ValueCompare.Invalid)
                {
                    CompareCb.SelectedIndex = -1;
                    return;
                }

                // The number is appended with its digits as text and selected. If LoadItems has a
                // handler, ReLoadItems then rebuilds the list and keeps a selection only where a
                // loaded item has the same key; with no handler, the appended item stays.
                long t = value.CompareValue;
                CompareCb.SelectedIndex = CompareCb.Items.Add(new KeyText<long?>(t, t.ToString()));

                ReLoadItems();
            }
        }

        /// <summary>
        /// Returns null unless an item with a value is selected.
        /// </summary>
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeInt ret = this.WhereAtom;
            if (ret.Compare == ValueCompare.Invalid) return null;
            return ret;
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
                if (value is WhereNodeInt)
                    WhereAtom = value as WhereNodeInt;
                else
                    WhereAtom = null;
            }
        }

        public event EventHandler<WhereCtlLoadItemsEventArgs_Int64> LoadItems;

        private void WhereCtlIntCb_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            _Resize();
            ReLoadItems();
        }

        protected long? GetSelectedValue()
        {
            KeyText<long?> kValue = CompareCb.SelectedItem as KeyText<long?>;
            if (kValue == null) return null;
            return kValue.Key;
        }

        public object ParentItem
        {
            get
            {
                return _ParentItem;
            }
            set
            {
                // Repeating the same parent, or running in the designer, raises no LoadItems.
                if (this.DesignMode || value == _ParentItem) return;
                _ParentItem = value;
                ReLoadItems();
            }
        }

        public void ReLoadItems()
        {
            // With no handler, the current items are left as they are.
            if (LoadItems == null) return;

            WhereCtlLoadItemsEventArgs_Int64 e = new WhereCtlLoadItemsEventArgs_Int64();
            e.Parent = ParentItem;
            e.Value = new List<KeyText<long>>();

            LoadItems(this, e);

            // The old selection is read after the handler runs but before the list is cleared.
            long? oldValue = GetSelectedValue();
            int select = -1;

            CompareCb.Items.Clear();
            CompareCb.Items.Add(new KeyText<long?>(null, ""));
            foreach (KeyText<long> kv in e.Value)
            {
                // Empty text is reserved for the blank first entry, so a loaded item with empty
                // text throws.
                if (string.IsNullOrEmpty(kv.Text))
                    throw new Exception("空行特殊约定为全部, Text不允许为空");

                int newIdx = CompareCb.Items.Add(new KeyText<long?>(kv.Key, kv.Text));
                // The first matching key wins. If nothing matches, SelectedIndex is -1 rather than
                // the blank entry.
                if ((select < 0) && ((oldValue != null) && (oldValue == kv.Key)))
                    select = newIdx;
            }
            CompareCb.SelectedIndex = select;
        }
    }

    /// <summary>
    /// Fixes the load-items arguments to long keys for LoadItems.
    /// </summary>
    public class WhereCtlLoadItemsEventArgs_Int64 : WhereCtlLoadItemsEventArgs<long>
    {
    }
}
