/*
 * A root node that adds a settable dlgModified callback to the inherited Modified flag.
 */
using System;

namespace TorsaRen.Extend
{
    public delegate void dlgModified(Object Value);

    public interface IModifyRoot : IModifyNode
    {
        dlgModified OnModified { get; set; }
    }
}
