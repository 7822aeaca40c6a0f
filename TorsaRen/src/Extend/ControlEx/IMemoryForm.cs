/*
 * Exposes a form with an identity string and a stored string value it can read and write, plus an
 * IgnoreRem switch.
 */
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public interface IMemoryForm
    {
        Form Fm { get; }
        string GetIdentify();
        bool IgnoreRem { get; set; }
        string GetRemValue();
        void SetRemValue(string Value);
    }
}
