/*
 * Extension that performs a click on a button control or a tool strip item; any other object is
 * ignored.
 */
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    public static class ExControl
    {
        /// <summary>
        /// 如同用户点击按钮或工具栏项(不可用的不响应)
        /// </summary>
        public static void ControlClick(this object control)
        {
            if (control is IButtonControl) (control as IButtonControl).PerformClick();
            else if (control is ToolStripItem) (control as ToolStripItem).PerformClick();
        }
    }
}
