/*
 * Small fixed-size dialog built in code, with a caption label, one text box and OK and Cancel
 * buttons. GetInputString shows it modally and returns the typed text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public class InputStringFm : Form
    {
        private Label CaptionLb;
        private TextBox ValueTb;
        private Button OkBtn;
        private Button CancelBtn;

        public InputStringFm()
        {
            CaptionLb = new Label() { Location = new Point(12, 12), AutoSize = true };
            ValueTb = new TextBox() { Location = new Point(12, 34), Width = 300 };
            // The buttons' DialogResult values close the dialog and give ShowDialog its result.
            // AcceptButton and CancelButton map Enter and Esc to the same buttons.
            OkBtn = new Button() { Text = "确定", Location = new Point(156, 68), DialogResult = DialogResult.OK };
            CancelBtn = new Button() { Text = "取消", Location = new Point(237, 68), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { CaptionLb, ValueTb, OkBtn, CancelBtn });
            AcceptButton = OkBtn;
            CancelButton = CancelBtn;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(324, 103);
        }

        /// <summary>
        /// 请用户输入一行文字；取消得 null
        /// </summary>
        public static string GetInputString(string caption, string defValue)
        {
            using (InputStringFm fm = new InputStringFm())
            {
                // The caption serves as both the window title and the label text.
                fm.Text = fm.CaptionLb.Text = caption;
                fm.ValueTb.Text = defValue;
                // Only an OK result returns the text, which may be empty. Closing any other way
                // returns null.
                return fm.ShowDialog() == DialogResult.OK ? fm.ValueTb.Text : null;
            }
        }
    }
}
