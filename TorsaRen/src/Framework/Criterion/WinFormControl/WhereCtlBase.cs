/*
 * Base user control that shows a caption label docked on the left and a drop-down-list ComboBox of
 * fixed width next to it, for building one where condition. Layout is recomputed by _Resize when
 * the control loads (outside design mode), on every Resize, and whenever TextSectionLength
 * changes. Derived controls can extend Clear and _Resize, and they report a new condition through
 * OnWhereChanged, which raises WhereChanged with the node wrapped in WhereNodeEventArgs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    /// <summary>
    /// 条件综合控制的基类
    /// </summary>
    [ToolboxItem(false)]
    [DefaultEvent(nameof(WhereChanged))]
    [Browsable(false)]
    public class WhereCtlBase : UserControl
    {
        #region 字段

        public const int cComboBoxWidth = 80;

        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ComboBox CompareCb;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public WhereCtlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清空
        /// </summary>
        public virtual void Clear()
        {
            // Index -1 leaves the comparison box with nothing selected.
            CompareCb.SelectedIndex = -1;
        }

        #region 属性

        /// <summary>
        /// 显示的名字
        /// </summary>
        [Browsable(true),
        Description("显示的文本"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// 名称所占的长度
        /// </summary>
        [Description("文本预留的空间")]
        public int TextSectionLength
        {
            get { return label1.Width; }
            // Changing the child label's width does not raise this control's Resize, so the combo
            // box is repositioned here.
            set { label1.Width = value; _Resize(); }
        }

        /// <summary>
        /// 标记对齐的方式
        /// </summary>
        [Description("文本对齐方式")]
        public WhereContentAlignment TextAlign
        {
            // Converted by numeric value, so each WhereContentAlignment member maps to the
            // ContentAlignment member with the same number.
            get { return (WhereContentAlignment)label1.TextAlign; }
            set { label1.TextAlign = (ContentAlignment)value; }
        }

        /// <summary>
        /// 绑定的字段
        /// </summary>
        [Description("绑定的属性")]
        public string BindProperty { get; set; }
        #endregion

        private void WhereControlBase_Resize(object sender, EventArgs e)
        {
            _Resize();
        }

        protected virtual void _Resize()
        {
            // Guards against laying out before InitializeComponent has created the combo box.
            if (CompareCb == null) return;

            CompareCb.Width = cComboBoxWidth;
            // Example: a label width of 83 puts the box at Left 88, and a control height of 25
            // with a box height of 20 gives Top (25-20)/2 = 2 by integer division.
            CompareCb.Left = label1.Width + 5;
            CompareCb.Top = (this.Height - CompareCb.Height) / 2;
        }

        private void WhereControlBase_Load(object sender, EventArgs e)
        {
            // In the designer, the layout saved in InitializeComponent is kept unchanged.
            if (this.DesignMode) return;

            _Resize();
        }

        /// <summary>
        /// 发生变化
        /// </summary>
        public event EventHandler<WhereNodeEventArgs> WhereChanged;
        protected void OnWhereChanged(IWhereNode whereNode)
        {
            // Raised only when there are subscribers, with this control as the sender.
            if (WhereChanged != null) WhereChanged(this, new WhereNodeEventArgs { Value = whereNode });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            CompareCb = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            CompareCb.DropDownStyle = ComboBoxStyle.DropDownList;
            CompareCb.FormattingEnabled = true;
            CompareCb.Location = new System.Drawing.Point(86 + 2, 2);
            CompareCb.Name = "CompareCb";
            CompareCb.Size = new System.Drawing.Size(cComboBoxWidth, 20);
            CompareCb.TabIndex = 3;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Left;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 25);
            label1.TabIndex = 2;
            label1.Text = "WhereControl";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(CompareCb);
            this.Controls.Add(this.label1);
            this.Name = "WhereControlBase";
            this.Size = new System.Drawing.Size(265, 25);
            this.Load += new System.EventHandler(this.WhereControlBase_Load);
            this.Resize += new System.EventHandler(this.WhereControlBase_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
