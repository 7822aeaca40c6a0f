/*
 * A criterion control that lets the user pick one string from a drop-down and turns the pick into
 * an equality condition, or an invalid one when the blank entry is chosen. Entries come from
 * LoadItems handlers, which are called on load, when ParentItem changes and when a value is
 * assigned. ReLoadItems rebuilds the list behind a leading blank entry and restores the earlier
 * selection by key. Position 0 of CompareCb is reserved for that blank, so the Items callbacks
 * shift every index by one.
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
	[ToolboxItem(typeof(ToolboxItem))]
	public partial class WhereCtlStringComboBox : WhereCtlBase, ICanRemWhereControl, IWhereControl, IItemsParentStr
	{
		protected CollectionStrItems _Items;

		public WhereCtlStringComboBox() : base()
		{
			_Items = new CollectionStrItems(this);
			InitializeComponent();
			CompareCb.Items.Add("");
		}

		protected override void _Resize()
		{
			base._Resize();
			if (CompareCb==null) return;
			CompareCb.Width = this.Width - CompareCb.Left - 10;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Localizable(true)]
		[Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor")]
		[MergableProperty(false)]
		public CollectionStrItems Items
		{
			get
			{
				return _Items;
			}
		}

		public void ItemClear()
		{
			CompareCb.Items.Clear();
			CompareCb.Items.Add("");
		}

		public void ItemInsert(int index, object value)
		{
			// Items index 0 maps to combo position 1, because position 0 holds the blank entry.
			CompareCb.Items.Insert(index+1, value);
		}

		public void ItemRemove(int index, object value)
		{
			CompareCb.Items.RemoveAt(index+1);
		}

		public void ItemSet(int index, object oldValue, object newValue)
		{
			CompareCb.Items[index + 1] = newValue;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public WhereNodeString WhereAtom
		{
			get
			{
				WhereNodeString wNode = new WhereNodeString();
				wNode.Bind = BindProperty;
				string sv = GetSelectedValue();
				// A null or empty key, as the blank entry gives, yields Invalid, which
				// GetRemWhereNode turns into no condition.
				if (string.IsNullOrEmpty(sv)) 
					wNode.Compare = StringCompare.Invalid;
				else
				{
					wNode.Compare = StringCompare.Equal;
					wNode.CompareValue = sv;
				}
				return wNode;
			}
			set
			{
				if (value == null)
				{
					CompareCb.SelectedIndex = -1;
				}
				else
				{
					string v = value.CompareValue;
					// The value is appended as its own entry so it can be selected at once.
					// ReLoadItems then keeps it selected only if a loaded entry has the same key;
					// otherwise the selection becomes -1.
					CompareCb.SelectedIndex = CompareCb.Items.Add(new KeyText<string>(v, v));
					ReLoadItems();
				}
			}
		}

		public IWhereNode GetRemWhereNode()
		{
			WhereNodeString wn=WhereAtom;
			return wn.Compare==StringCompare.Invalid?null:wn;			
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IWhereNode Value { get => WhereAtom; set =>   WhereAtom = value as WhereNodeString; }

		public event EventHandler<WhereCtlLoadItemsEventArgs_String> LoadItems;

		//事件

		private void WhereCtlStringCb_Load(object sender, EventArgs e)
		{
			if (this.DesignMode) return;
			_Resize();
			ReLoadItems();
		}

		protected string GetSelectedValue()
		{
			// Entries may be KeyText objects from ReLoadItems or plain strings such as the
			// constructor's blank, so both are handled; for KeyText the key, not the text, is
			// returned.
			KeyText<string> t = CompareCb.SelectedItem as KeyText<string>;
			if (t == null) 
			{
				return CompareCb.SelectedItem as string;
			}
			else return t.Key;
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
				if (this.DesignMode) return;
				if (value == _ParentItem) return;
				_ParentItem = value;
				ReLoadItems();
			}
		}

		public void ReLoadItems()
		{
			// With no handler attached, the current entries and selection are left as they are.
			if (LoadItems==null) return;
			WhereCtlLoadItemsEventArgs_String e = new WhereCtlLoadItemsEventArgs_String();
			e.Parent = ParentItem;
			e.Value = new List<KeyText<string>>();
			this.LoadItems(this, e);
			// The selection is read before Clear, which would otherwise lose it.
			string sv = GetSelectedValue();
			int SelIdx = -1;
			CompareCb.Items.Clear();
			CompareCb.Items.Add(new KeyText<string>(null, ""));//特殊约定为全部
			foreach(KeyText<string> kt in e.Value)
			{
				// Empty text is reserved for the blank entry, so a loaded item with no text is
				// rejected.
				if (string.IsNullOrEmpty(kt.Text)) throw new Exception("空行特殊约定为全部, Text不允许为空");
				int index = CompareCb.Items.Add(new KeyText<string>(kt.Key, kt.Text) );
				// The first entry whose key equals the old key is selected; a null old key matches
				// nothing, so the index stays -1.
				if (SelIdx<0 && sv!=null && sv == kt.Key) SelIdx = index;
			}
			CompareCb.SelectedIndex = SelIdx;
		}


	}
}
