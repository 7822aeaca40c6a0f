/*
 * Designer half of the control: it creates the left-docked label and the combo box, and wires the
 * combo box's selection-change and KeyDown events and the control's Load and Resize events to
 * handlers in the other partial. Dispose releases the designer's component container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 添加Where控件附加的包含过滤记忆功能的控件
    /// </summary>
    partial class WhereControlFilter
    {
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, so the
            // check avoids a null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.CompareCb = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CompareCb
            // 
            this.CompareCb.FormattingEnabled = true;
            this.CompareCb.Location = new System.Drawing.Point(89, 2);
            this.CompareCb.Name = "CompareCb";
            this.CompareCb.Size = new System.Drawing.Size(123, 20);
            this.CompareCb.TabIndex = 5;
            this.CompareCb.SelectedIndexChanged += new System.EventHandler(this.CompareCb_SelectedIndexChanged);
            this.CompareCb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompareCb_KeyDown);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 25);
            this.label1.TabIndex = 4;
            this.label1.Text = "WhereControl";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // WhereControlFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CompareCb);
            this.Controls.Add(this.label1);
            this.Name = "WhereControlFilter";
            this.Size = new System.Drawing.Size(215, 25);
            this.Load += new System.EventHandler(this.WhereControlFilter_Load);
            this.Resize += new System.EventHandler(this.WhereControlFilter_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected ComboBox CompareCb;

        //内容区创建为Label是为了防止用户修改
        private Label label1;
    }
}
