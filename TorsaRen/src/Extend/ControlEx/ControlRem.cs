/*
 * Builds a control's dotted path by walking up the Parent chain and putting each level in front,
 * so the outermost part comes first.
 */
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public static class ControlRem
    {
        /// <summary>
        /// 控件在窗体中的路径，各次运行都相同，如 "Ns.MainFm.panel1.whereEdit1"：
        /// 最外层取类型全名，其下各层取控件名(无名时取在父控件中的序号)
        /// </summary>
        public static string GetControlHashCode(Control control)
        {
            string path = null;
            for (Control x = control; x != null; x = x.Parent)
            {
                string part = x.Parent == null ? x.GetType().FullName
                    : string.IsNullOrEmpty(x.Name) ? x.Parent.Controls.IndexOf(x).ToString() : x.Name;
                path = path == null ? part : part + "." + path;
            }
            return path;
        }
    }
}
