/*
 * Event data type: a parameterless subclass of the generic EventArgs closed over string.
 */
using System;

namespace TorsaRen.Extend.ControlEx
{
    public class ButtonGroupEventArgs : EventArgs<string>
    {
        public ButtonGroupEventArgs()
            : base()
        { }
    }
}
