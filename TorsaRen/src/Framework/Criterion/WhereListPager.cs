/*
 * Serializable paging request that bundles a page size and page index with the WhereList condition
 * to apply.
 */
using System;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class WhereListPager
    {
        public int PageSize { get; set; }

        public int PageIndex { get; set; }

        public WhereList WhereValue { get; set; }
    }
}
