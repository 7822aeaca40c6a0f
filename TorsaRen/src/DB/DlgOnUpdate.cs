/*
 * Callback signature that receives an updated object together with its Type.
 */
using System;

namespace TorsaRen.DB
{
    public delegate void DlgOnUpdate(Type t, Object obj);
}
