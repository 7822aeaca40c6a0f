/*
 * Shows a modal message box with an OK button, an error or information icon and a matching
 * caption. Each call blocks until the user closes it.
 */
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    public static class ExUI
    {
        public static void ShowErrInfo(string info)
        {
            MessageBox.Show(info, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(string info)
        {
            MessageBox.Show(info, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
