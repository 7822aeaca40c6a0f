/*
 * Finds the first list index whose element satisfies the predicate, for generic and non-generic
 * lists. It scans from index 0, stops at the first match, and returns -1 if nothing matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorsaRen.Linq
{
    public static class IListEx
    {
        public static int IndexOf<TSource>(this IList<TSource> source, Func<TSource, bool> predicate)
        {
            for (int i = 0; i < source.Count; i++)
            {
                if (predicate(source[i])) return i;
            }
            return -1;
        }
        public static int IndexOf(this IList source, Func<object, bool> predicate)
        {
            for (int i = 0; i < source.Count; i++)
            {
                if (predicate(source[i])) return i;
            }
            return -1;
        }
    }
}
