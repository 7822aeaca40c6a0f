/*
 * A WinForms filter row for an integer field. The user picks a comparison in CompareCb and types a
 * number in ValueTb. Reading WhereAtom builds a fresh WhereNodeInt from those controls, bound to
 * BindProperty. The node is marked Invalid when no comparison is chosen or the text is not a whole
 * number. GetRemWhereNode hides such Invalid nodes by returning null. ValueTb is enabled only
 * while a non-Invalid comparison is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion.WinFormControl;

namespace TorsaRen.Framework.Criterion
{
    [System.ComponentModel.ToolboxItemAttribute(typeof(System.Drawing.Design.ToolboxItem))]
    public class WhereCtlIntTb : WhereCtlBase, ICanRemWhereControl
    {
        private TextBox ValueTb;

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ValueTb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
            // 
            // ValueTb
            // 
            this.ValueTb.Location = new System.Drawing.Point(183, 2);
            this.ValueTb.Name = "ValueTb";
            this.ValueTb.Size = new System.Drawing.Size(140, 21);
            this.ValueTb.TabIndex = 4;
            // 
            // WhereCtlIntTb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ValueTb);
            this.Name = "WhereCtlIntTb";
            this.Size = new System.Drawing.Size(345, 25);
            this.Text = "设计中";
            this.Load += new System.EventHandler(this.WhereCtlIntTb_Load);
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.Controls.SetChildIndex(this.ValueTb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        #endregion


        public WhereCtlIntTb()
        {
            InitializeComponent();
            // The blank first item stands for Invalid, so selecting it disables ValueTb.
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Invalid, ""));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.Equal, "等于"));
            CompareCb.Items.Add(new KeyText<ValueCompare>(ValueCompare.UnEqual, "不等于"));

            // Calling the handler directly makes ValueTb start disabled, since nothing is selected
            // yet.
            CompareCb_SelectedIndexChanged(null, null);
        }

        protected override void _Resize()
        {
            base._Resize();
            // ValueTb is null until InitializeComponent runs, so earlier calls stop after the base
            // layout.
            if (ValueTb == null) return;

            ValueTb.Top = (Height - ValueTb.Height) / 2;

            // Example: if CompareCb ends at x 173 in a 345x25 control, then Left is 183, Width is
            // 345-183-38=124, and Top is (25-21)/2=2.
            ValueTb.Left = CompareCb.Left + CompareCb.Width + 10;
            ValueTb.Width = Width - ValueTb.Left - 28-10;
        }




        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public IWhereNode Value
        {
            get
            {
                // Reading goes through WhereAtom, so each read builds a new node from the current
                // control state.
                return this.WhereAtom;
            }
            set
            {
                // Any node that is not a WhereNodeInt, null included, clears the comparison
                // selection.
                if(value is WhereNodeInt )
                    this.WhereAtom = value as WhereNodeInt;
                else
                    this.WhereAtom = null;
            }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public WhereNodeInt WhereAtom
        {
            get
            {
                WhereNodeInt node = new WhereNodeInt();
                node.Bind = BindProperty;

                // The two conversions differ only in their second argument. The text counts as a
                // number only when both give the same result.
                string strVaule=ValueTb.Text.Trim();

                if (CompareCb.SelectedItem == null || ExConvert.TryToInt64(strVaule,0) != ExConvert.TryToInt64(strVaule,1) )
                    node.Compare = ValueCompare.Invalid;
                else
                {
                    node.Compare = ((KeyText<ValueCompare>)CompareCb.SelectedItem).Key;
                    node.CompareValue = ExConvert.TryToInt64(strVaule, 0);
                }
                return node;
            }
            set
            {
                // A null value clears the comparison but leaves ValueTb's text unchanged.
                if (value == null)
                {
                    CompareCb.SelectedIndex = -1;
                }
                else
                {
                    // If no item's Key matches value.Compare, the previous selection stays.
                    foreach (KeyText<ValueCompare> data in CompareCb.Items)
                        if (data.Key == value.Compare)
                        {
                            CompareCb.SelectedItem = data;
                            break;
                        }
                    ValueTb.Text = value.CompareValue.ToString();
                }
            }
        }


        #region ICanRemWhereControl 成员
        public IWhereNode GetRemWhereNode()
        {
            WhereNodeInt atom = this.WhereAtom;
            // A node with no usable condition is returned as null, so callers can skip it.
            return atom.Compare == ValueCompare.Invalid ? null : atom;
        }
        #endregion


        //事件处理
        private void CompareCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In the designer the enabled state is left alone.
            if (DesignMode) return;

            KeyText<ValueCompare> vc = CompareCb.SelectedItem as KeyText<ValueCompare>;
            // No selection counts as Invalid, the same as the blank item.
            ValueCompare i = vc == null ? ValueCompare.Invalid : vc.Key;
            ValueTb.Enabled = i != ValueCompare.Invalid;
            
        }
        private void WhereCtlIntTb_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            // Layout runs once more at load, after the control has its real size.
            _Resize();
        }
    }

    /// <summary>
    /// Int条件返回
    /// </summary>
    public class WhereEventArgsIntCb : EventArgs<IList<Int64>>
    {}
   
}
