/*
 * Sorts a sequence by key lazily. Each snapshots the source, computes every key once, sorts an
 * array of positions and yields the items in that order.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 按键排序(稳定排序：键相同的元素保持原有先后)，供 SGLinq.OrderBy/OrderByDescending 使用
    /// </summary>
    public class OrderedEnumerable<TSource, TKey>
    {
        private readonly IEnumerable<TSource> source;
        private readonly Func<TSource, TKey> keySelector;
        private readonly IComparer<TKey> comparer;
        private readonly bool descending;

        /// <param name="comparer">为 null 时用 TKey 的默认比较器</param>
        public OrderedEnumerable(IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer, bool descending)
        {
            this.source = source;
            this.keySelector = keySelector;
            this.comparer = comparer ?? Comparer<TKey>.Default;
            this.descending = descending;
        }

        /// <summary>
        /// 枚举时才排序；每个元素的键只计算一次
        /// </summary>
        public IEnumerable<TSource> Each()
        {
            // This runs on the first MoveNext of each enumeration, so every enumeration rereads
            // the source and sorts again.
            List<TSource> items = new List<TSource>(source);
            TKey[] keys = new TKey[items.Count];
            int[] idx = new int[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                keys[i] = keySelector(items[i]);
                idx[i] = i;
            }
            Array.Sort(idx, delegate (int a, int b)
            {
                int c = descending ? comparer.Compare(keys[b], keys[a]) : comparer.Compare(keys[a], keys[b]);
                // Array.Sort is not stable by itself; breaking ties by original position makes it
                // stable in both directions. For example, keys [2,1,2] give positions [1,0,2]
                // ascending and [0,2,1] descending.
                return c != 0 ? c : a.CompareTo(b);
            });
            foreach (int i in idx)
                yield return items[i];
        }
    }
}
