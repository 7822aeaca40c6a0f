/*
 * A list of CString built by wrapping each element of a string list, or of a non-generic list
 * converted with Ex.ToStr, keeping the source order.
 */
using System.Collections;
using System.Collections.Generic;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 字符串列表，每项包装为CString
    /// </summary>
    internal class CStringList : List<CString>
    {
        public CStringList(IList<string> list)
        {
            foreach (string item in list)
                Add(new CString(item));
        }

        public CStringList(IList list)
        {
            foreach (object item in list)
                Add(new CString(Ex.ToStr(item)));
        }
    }
}
