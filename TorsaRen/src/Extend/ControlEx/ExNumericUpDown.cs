/*
 * Sets a NumericUpDown's Value only when it falls inside the inclusive Minimum to Maximum range,
 * returning false and leaving the control unchanged otherwise.
 */
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public static class ExNumericUpDown
    {
        public static bool TrySetValue(this NumericUpDown control, decimal value)
        {
            if (value >= control.Minimum && value <= control.Maximum)
            {
                control.Value = value;
                return true;
            }
            else
                return false;
        }

    }

}
