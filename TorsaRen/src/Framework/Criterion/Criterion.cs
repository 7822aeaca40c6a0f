/*
 * A combo-box condition control that turns the choice of one string code into a
 * WhereNodeCode_String. Items come from the LoadItems event, which is raised on Load, whenever
 * ParentItem changes, and after WhereAtom is set; the handler fills args.Value and can filter by
 * args.Parent. A blank first item means no filter, so selecting it gives a node marked Invalid.
 * Each selection change reports the current node through OnWhereChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend.DB;
using WhereControlBase = TorsaRen.Framework.Criterion.WinFormControl.WhereCtlBase;

namespace TorsaRen.Framework.Criterion
{
    [ToolboxItem(typeof(ToolboxItem)), DefaultEvent("LoadItems")]
    public class WhereCtlCodeCb_String : WhereControlBase, ICanRemWhereControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// 设计器所需的方法 - 不要修改
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.CompareCb.Location = new System.Drawing.Point(88, 2);
            this.CompareCb.Size = new System.Drawing.Size(80, 20);
            this.CompareCb.SelectedIndexChanged += new EventHandler(CompareCb_SelectedIndexChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WhereCtlCodeCb_String";
            this.Size = new System.Drawing.Size(180, 25);
            this.Load += new System.EventHandler(this.WhereCtlCodeStringCb_Load);
            this.ResumeLayout(false);
        }
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        public WhereCtlCodeCb_String()
        {
            InitializeComponent();
        }

        protected override void _Resize()
        {
            base._Resize();

            if (CompareCb == null) return;
            // Stretches the combo from its left edge to 12 pixels short of the control's right
            // edge; the null check guards a resize that comes before the combo is set.
            CompareCb.Width = this.Width - CompareCb.Left - 12;
        }
        private void WhereCtlCodeStringCb_Load(object sender, EventArgs e)
        {
            // Skipped in design mode so that LoadItems handlers are not raised inside the
            // designer.
            if (this.DesignMode) return;

            ReLoadItems();
        }
        private object _ParentItem;
        public object ParentItem
        {
            get { return _ParentItem; }
            set
            {
                // Setting the same reference again does nothing and avoids a reload; any new
                // parent reloads the items for it.
                if (this.DesignMode || value == _ParentItem) return;

                _ParentItem = value;
                ReLoadItems();
            }
        }
        protected string GetSelectedValue()
        {
            KeyText<string> nn = CompareCb.SelectedItem as KeyText<string>;
            // The blank item, or any item with empty Text, reads as no selection and gives null.
            if (nn == null || string.IsNullOrEmpty(nn.Text)) return null;
            return nn.Key;
        }
        protected void ReLoadItems()
        {
            WhereCodeEventArgsString args = new WhereCodeEventArgsString();
            args.Parent = ParentItem;
            args.Value = new List<KeyText<string>>();
            if (LoadItems != null) LoadItems(this, args);
            // The current key is read before the items are cleared so that the same code can be
            // selected again in the new list.
            string SelectValue = GetSelectedValue();
            int SelectIndex = -1, NewIndex;

            CompareCb.Items.Clear();
            // Index 0 is always the blank all-values entry, which is why loaded items may not have
            // empty Text.
            CompareCb.Items.Add(new KeyText<string>("", ""));

            foreach (KeyText<string> nn in args.Value)
            {
                if (string.IsNullOrEmpty(nn.Text))
                    throw new Exception("空行特殊约定为全部, Text不允许为空");

                NewIndex = CompareCb.Items.Add(new KeyText<string>(nn.Key, nn.Text));
                // Only the first item whose key matches the old key is chosen; if none matches,
                // index -1 leaves nothing selected. Example: old key "B" with loaded keys A, B
                // gives index 2, counting the blank item.
                if (SelectIndex < 0 && (!string.IsNullOrEmpty(SelectValue)) && SelectValue == nn.Key)
                    SelectIndex = NewIndex;
            }

            // A changed SelectedIndex raises SelectedIndexChanged, which sends the new node
            // through OnWhereChanged.
            CompareCb.SelectedIndex = SelectIndex;
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWhereNode Value
        {
            get { return WhereAtom; }
            set
            {
                // A node of any other type, or null, clears the selection.
                if (value is WhereNodeCode_String)
                    WhereAtom = value as WhereNodeCode_String;
                else
                    WhereAtom = null;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public WhereNodeCode_String WhereAtom
        {
            get
            {
                // A new node is built on each read, so changing the returned node does not change
                // the control.
                WhereNodeCode_String nn = new WhereNodeCode_String();
                nn.Bind = BindProperty;
                
                string SelectValue = GetSelectedValue();
                if (string.IsNullOrEmpty(SelectValue))
                    nn.Compare = CodeCompare_Value.Invalid;
                else
                {
                    nn.Compare = CodeCompare_Value.Equal;
                    nn.CompareValue = SelectValue;
                }

                return nn;
            }
            set
            {
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    // The code is added as a temporary item and selected so that ReLoadItems reads
                    // it as the previous key and reselects it in the reloaded list. If the loaded
                    // items lack that key, the selection ends up empty.
                    string CompareValue = value.CompareValue;

                    int NewIndex = CompareCb.Items.Add(new KeyText<string>(CompareValue, CompareValue));
                    CompareCb.SelectedIndex = NewIndex;
                    ReLoadItems();
                }
            }
        }
        public IWhereNode GetRemWhereNode()
        {
            IWhereNode node = this.Value;
            // The cast holds because Value returns WhereAtom, which is always a
            // WhereNodeCode_String; an Invalid node, meaning the blank choice, yields null.
            if (((WhereNodeCode_String)node).Compare == CodeCompare_Value.Invalid)
                return null;
            else return node;
        }

        public event EventHandler<WhereCodeEventArgsString> LoadItems;
        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWhereChanged(Value);
        }
    }

    /// <summary>
    /// Event data for LoadItems: the handler fills Value with key/text pairs, and Parent carries
    /// the control's ParentItem.
    /// </summary>
    public class WhereCodeEventArgsString : EventArgs<List<KeyText<string>>>
    {
        private object _Parent;
        public object Parent { get { return _Parent; } set { _Parent = value; } }
    }
}
