using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;
using WhereControlBase = TorsaRen.Framework.Criterion.WinFormControl.WhereCtlBase;

namespace TorsaRen.Framework.Criterion
{
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))] // 可以直接左键点用的
    public class WhereCtlStringContains : WhereControlBase, ICanRemWhereControl
    {
        public WhereCtlStringContains()
        {
            InitializeComponent();
        }

        protected override void _Resize()
        {
            base._Resize();
            if (ValueTb == null)
                return;
            // Centres the text box vertically and puts it where the hidden compare box would sit.
            ValueTb.Top = (this.Height - ValueTb.Height) / 2;
            ValueTb.Left = CompareCb.Left;
            ValueTb.Width = this.Width - ValueTb.Left - 10;
        }

        public event EventHandler EnterKeyDown;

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
                if (value is WhereNodeStringContains)
                    this.WhereAtom = value as WhereNodeStringContains;
                else
                    this.WhereAtom = null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]//定义此属性的可见性
        public WhereNodeStringContains WhereAtom
        {
            get
            {
                // A new node each time, so the caller's copy does not change when the text
                // changes.
                return new WhereNodeStringContains(this.BindProperty, ValueTb.Text);
            }
            set
            {
                if (value == null)
                {
                    ValueTb.Text = "";
                }
                else
                {
                    ValueTb.Text = value.CompareValue;
                    // Setting a node also moves this control's binding to the node's field.
                    BindProperty = value.Bind;
                }
            }
        }

        /// <summary>
        /// 返回新建的WhereNode，文本为空时返回空
        /// 传出的引用不要对原来的值有影响
        /// </summary>
        /// <returns></returns>
        public IWhereNode GetRemWhereNode()
        {
            return String.IsNullOrEmpty(ValueTb.Text) ? null : WhereAtom;
        }

        private void ValueTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                if (Value.Enabled)
                {
                    if (EnterKeyDown != null)
                        EnterKeyDown(this, e);
                }
        }

        public void SetFocus()
        {
            // CompareCb is hidden here and never has a selection, so focus goes to the text box
            // directly.
            ValueTb.Focus();
        }

        #region 设计器自动生成
        private System.Windows.Forms.TextBox ValueTb;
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
            this.ValueTb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.Location = new System.Drawing.Point(88, 2);
            this.CompareCb.Size = new System.Drawing.Size(80, 20);
            this.CompareCb.Visible = false;
            // 
            // ValueTb
            // 
            this.ValueTb.Location = new System.Drawing.Point(174, 2);
            this.ValueTb.Name = "ValueTb";
            this.ValueTb.Size = new System.Drawing.Size(88, 21);
            this.ValueTb.TabIndex = 4;
            this.ValueTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValueTb_KeyDown);
            // 
            // WhereCtlStringContains
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ValueTb);
            this.Name = "WhereCtlStringContains";
            this.Controls.SetChildIndex(this.CompareCb, 0);
            this.Controls.SetChildIndex(this.ValueTb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
