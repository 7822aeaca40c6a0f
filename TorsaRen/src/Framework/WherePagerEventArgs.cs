/*
 * Event arguments whose payload is a WhereListPager, with an extra settable integer RecordCount
 * alongside it.
 */
using System;
using TorsaRen.DB;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.Framework
{
    /// <summary>
    /// 指定转换使用的Pager结构
    /// </summary>
    public class WherePagerEventArgs : EventArgs<WhereListPager>
    {
        public int RecordCount { get; set; }
    }
}
