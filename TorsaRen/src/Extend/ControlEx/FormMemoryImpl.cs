/*
 * Connects the saved value of DefMemoryFormImpl for a form to an IConfig store. The value is read
 * once at construction and written back in FormClosed.
 */
using System.Windows.Forms;
using TorsaRen.Framework.Config;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 在窗体 Load 中创建：随即按设置恢复窗体的位置与大小，窗体关闭时(常规状态下)保存回设置。
    /// 设置的节为 "FormMemory"，键为窗体类型全名
    /// </summary>
    public class FormMemoryImpl : DefMemoryFormImpl
    {
        private const string cSection = "FormMemory";

        public FormMemoryImpl(Form fm, IConfig config)
            : base(fm)
        {
            // Without a config, nothing is restored and no close handler is attached.
            if (config == null) return;
            string key = fm.GetType().FullName;
            string value = config.ReadString(cSection, key, null);
            if (!string.IsNullOrEmpty(value)) SetRemValue(value);
            fm.FormClosed += delegate
            {
                // Nothing is saved when IgnoreRem is set or the form closes minimized or
                // maximized, so the previously stored value stays.
                if (!IgnoreRem && fm.WindowState == FormWindowState.Normal)
                    config.WriteString(cSection, key, GetRemValue(), fm.Text);
            };
        }
    }
}
