/*
 * Carries a single UIEventKind value to event handlers; Clone makes a shallow MemberwiseClone
 * copy, and ToString prints the kind.
 */
using System;

namespace Evrinia.K12VC.Model
{
    public class UIEventArgs : EventArgs
    {
        UIEventKind _kind;

        public UIEventKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        public new UIEventArgs Clone()
        {
            return MemberwiseClone() as UIEventArgs;
        }
        public override string ToString()
        {
            return "Kind: " + Kind;
        }
    }
}
