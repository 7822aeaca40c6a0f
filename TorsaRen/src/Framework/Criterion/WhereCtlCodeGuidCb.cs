/*
 * A criterion control that offers a drop-down of Guid-keyed items and turns the choice into a
 * WhereNodeCodeGuid. At run time the items come from LoadItems handlers, which ReLoadItems raises
 * on Load and whenever ParentItem changes. A reload keeps the previous selection if its key is
 * still returned. WhereAtom and Value build a node from the selected key, with the blank first row
 * giving an Invalid compare. Each selection change reports the node through OnWhereChanged, and
 * GetRemWhereNode turns the Invalid case into null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;
using WhereControlBase = TorsaRen.Framework.Criterion.WinFormControl.WhereCtlBase;

namespace TorsaRen.Framework.Criterion
{
	[ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))] // 可以直接左键点用的
	[DefaultEvent("LoadItems")] // MSDN:备注注意： 通用的复合控件应该通过设置 DefaultEventAttribute 对特定类型说明默认事件，以便设计器可以在用户创建新实例时创建一个事件处理程序 
	public class WhereCtlCodeGuidCb : WhereControlBase, ICanRemWhereControl
	{
		private object _ParentItem = null;

		/// <summary>
		/// 加载下拉项的事件，参数中传入父项，由处理程序填充下拉项
		/// </summary>
		public event EventHandler<WhereCodeEventArgsGuid> LoadItems;

		/// <summary>
		/// 构造函数
		/// </summary>
		public WhereCtlCodeGuidCb()
		{
			InitializeComponent();
		}

		protected override void _Resize()
		{
			base._Resize();
			if (CompareCb == null)
				return;
			// Stretches the combo to 10 pixels short of the right edge. The null check covers
			// resizes that happen before CompareCb exists.
			CompareCb.Width = this.Width - CompareCb.Left - 10;
		}

		private void WhereCtlCodeGuidCb_Load(object sender, EventArgs e)
		{
			// In the designer no items are loaded, so LoadItems handlers are not raised there.
			if (this.DesignMode)
				return;

			ReLoadItems();
		}

		/// <summary>
		/// 父项，改变后重新加载下拉项
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object ParentItem
		{
			get
			{
				return _ParentItem;
			}
			set
			{
				if (DesignMode)
					return;

				// This is object reference equality, so two separately boxed but equal values
				// still count as a change and trigger a reload.
				if (value == _ParentItem)
					return; // 相同就不用重新加载了

				_ParentItem = value;

				ReLoadItems();
			}
		}

		protected void ReLoadItems()
		{
			WhereCodeEventArgsGuid obj = new WhereCodeEventArgsGuid();
			obj.Parent = ParentItem;
			obj.Value = new List<KeyText<Guid>>();

			if (LoadItems != null)
				LoadItems(this, obj);

			// The selection is read before the list is cleared, because clearing loses it.
			Guid selectedGuid = GetSelectedValue();
			int itemIndexReset = -1; // 要重新设置的下拉框索引，若机构没有了，就会还原为 -1
			CompareCb.Items.Clear();

			// 必须添加空白节点，否则不会进入OnWhereChanged(Value)事件定义域
			CompareCb.Items.Add(new KeyText<Guid>(Guid.Empty, ""));

			int itemIndexCurrent = -1; // 当前添加的下拉框索引
			foreach (KeyText<Guid> item in obj.Value)
			{
				// The blank row is reserved for "all". A handler item with empty text throws, and
				// the rows added before it stay in the combo.
				if (string.IsNullOrEmpty(item.Text))
					throw new Exception("空行特殊约定为全部, Text不允许为空");

				itemIndexCurrent = CompareCb.Items.Add(new KeyText<Guid>(item.Key, item.Text));
				// The first match wins, and Guid.Empty is never matched. For example, if the
				// previous key is the third handler item, the index becomes 3, since the blank row
				// sits at 0.
				if (itemIndexReset < 0 && 
					selectedGuid != Guid.Empty && 
					selectedGuid == item.Key)
					itemIndexReset = itemIndexCurrent;
			}

			CompareCb.SelectedIndex = itemIndexReset;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IWhereNode Value // 从WhereCtlCodeIntCb.WhereAtom类型中隔离出来，方便区分是否含有WhereAtom类属性
		{
			get
			{
				return this.WhereAtom;
			}
			set
			{
				// Any other node type, or null, clears the selection through the WhereAtom setter.
				if (value is WhereNodeCodeGuid)
					this.WhereAtom = value as WhereNodeCodeGuid;
				else
                    this.WhereAtom = null;
			}
		}

		/// <summary>
		/// 这个属性的存在意义是为了设计时的DataBindings，在设计状态这个属性会自动定义，就像TypeDescriptor.CreateProvider那样，但DataBindings对这个类型很无语，
		/// 而出现 “无法设置属性 WhereAtom 的值 ... 的类型 BusinessClassesCs.WhereNodeCodeInt 为 System.Object。请确保 Value 对象的属性和类型返回正确的值或 null”
		/// “无法将“BusinessClassesCs.WhereNodeCodeInt”类型的对象转换为类型“System.Windows.Forms.IBindableComponent”。”
		/// 这样的具体问题，所以在设计时将其隐藏
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]//定义此属性的可见性
		public WhereNodeCodeGuid WhereAtom
		{
			get
			{
                // A fresh node is built on every get, bound to BindProperty.
                WhereNodeCodeGuid sqlWhereNode = new WhereNodeCodeGuid();
                sqlWhereNode.Bind = this.BindProperty;

                Guid value = this.GetSelectedValue();
                // Both "nothing selected" and the blank row give Guid.Empty, which maps to
                // Invalid, and WhereNodeCodeGuid.Enabled treats that as off.
                if (value == Guid.Empty)
                {
                    sqlWhereNode.Compare = CodeCompare.Invalid;
                }
                else
                {
                    sqlWhereNode.Compare = CodeCompare.Equal;
                    sqlWhereNode.CompareValue = value;
                }
                return sqlWhereNode;
			}
			set
			{
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    Guid val = value.CompareValue;
                    // Adds and selects a temporary item with this key so ReLoadItems reads it as
                    // the previous selection. The reload then clears the list and selects the real
                    // item if the handlers return that key, or index -1 if they don't.
                    CompareCb.SelectedIndex = CompareCb.Items.Add(new KeyText<Guid>(val, val.ToString()));
                    ReLoadItems();
                }
			}
		}

		protected Guid GetSelectedValue()
		{
            // No selection, or an item that is not a KeyText<Guid>, yields Guid.Empty.
            KeyText<Guid> text = CompareCb.SelectedItem as KeyText<Guid>;
            if (text == null)
                return Guid.Empty;
            return text.Key;
		}

		/// <summary>
		/// 返回当前的WhereNode，未选择时返回空
		/// </summary>
		/// <returns></returns>
		public IWhereNode GetRemWhereNode()
		{
            IWhereNode node = Value;
            // Value returns WhereAtom, whose getter always builds a WhereNodeCodeGuid, so this
            // cast holds.
            return (node as WhereNodeCodeGuid).Compare == CodeCompare.Invalid ? null : node;
		}

        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change, including the ones caused by reloads, reports the node as it
            // now stands.
            OnWhereChanged(Value);
        }

		#region 设计器自动生成
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CompareCb
			// 
			this.CompareCb.Location = new System.Drawing.Point(88, 2);
			this.CompareCb.Size = new System.Drawing.Size(174, 20);
			this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
			// 
			// WhereCtlCodeGuidCb
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WhereCtlCodeGuidCb";
			this.Load += new System.EventHandler(this.WhereCtlCodeGuidCb_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
