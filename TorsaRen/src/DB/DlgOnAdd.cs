/*
 * Callback signature that receives an added object together with its Type.
 */
using System;

namespace TorsaRen.DB
{
    public delegate void DlgOnAdd(Type t, Object obj);
}
