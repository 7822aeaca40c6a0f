/*
 * Sets a DateTimePicker's Value only when it falls inside the inclusive MinDate to MaxDate range,
 * returning false and leaving the control unchanged otherwise, rather than letting the setter
 * throw.
 */
using System;
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public static class ExDateTimePicker
    {
        public static bool TrySetValue(this DateTimePicker control, DateTime value)
        {
            if (value >= control.MinDate && value <= control.MaxDate)
            {
                control.Value = value;
                return true;
            }
            else
                return false;
        }

    }

}
