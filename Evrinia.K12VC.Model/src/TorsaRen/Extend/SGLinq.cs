/*
 * Walks sequences and hash sets in single passes to find the first match's position, compare set
 * contents, and sum or take maximums of values projected from each element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorsaRen.Extend
{
    public static class SGLinq
    {
        /// <summary>
        /// Gives the zero-based index of the first match, e.g. 5,8,8 with x == 8 gives 1, and -1
        /// when nothing matches or the source is empty.
        /// </summary>
        public static int IndexOf<TSource>(IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            int i = 0;
            foreach (TSource item in source)
            {
                if (predicate(item))
                    return i;
                i++;
            }
            return -1;
        }

        public static bool ElementEquals<T>(HashSet<T> s, HashSet<T> t)
        {
            // Null and empty sets count as equal.
            if (s == null || s.Count == 0) return t == null || t.Count == 0;
            if (t == null || t.Count == 0) return false;
            // With equal counts, finding every element of t in s means the contents match, judged
            // by s's comparer.
            if (s.Count != t.Count) return false;
            foreach (T item in t) if (!s.Contains(item)) return false;
            return true;
        }
        #region 重写基本linq方法
        public static int Sum<TSource>(IEnumerable<TSource> source, Func<TSource, int> expression)
        {
            int sum = 0;
            foreach (TSource item in source)
                sum += expression(item);
            return sum;
        }
        public static int Max<TSource>(IEnumerable<TSource> source, Func<TSource, int> expression)
        {
            // Nullable so an empty source, which throws, is told apart from any real maximum.
            int? max = null;
            foreach (TSource item in source)
            {
                int i = expression(item);
                if (max == null || max < i)
                {
                    max = i;
                }
            }
            if (max == null)
                throw new Exception("元素不存在");
            else
                return (int)max;
        }
        public static string Max<TSource>(IEnumerable<TSource> source, Func<TSource, string> expression)
        {
            string max = null;
            bool exist = false;
            foreach (TSource item in source)
            {
                string i = expression(item);
                // exist lets the first value win; a later one replaces it only when String.Compare
                // ranks it higher. An empty source returns null.
                if (!exist || String.Compare(max, i) < 0)
                {
                    max = i;
                    exist = true;
                }
            }
            return max;
        }
        #endregion
    }
}
