/*
 * Callback signature that receives a deleted object together with its Type.
 */
using System;

namespace TorsaRen.DB
{
    public delegate void DlgOnDelete(Type t, Object obj);
}
