using System;
using System.Collections.Generic;

namespace TorsaRen.Linq
{
    /// <summary>
    /// Builds key sets from sequences. Both overloads enumerate the source exactly once and keep
    /// only distinct keys.
    /// </summary>
    public static class EnumerableEx
    {
        /// <summary>
        /// 将序列以指定的键选择器函数派生的键将元素添加到形成键集的 System.Collections.Generic.HashSet\u003CT\u003E 中。
        /// </summary>
        /// <typeparam name="TSource">源序列元素类型。</typeparam>
        /// <typeparam name="TKey">HashSet 项的类型。</typeparam>
        /// <param name="source">源序列。</param>
        /// <param name="keySelector">用于从序列元素中提取键的函数。</param>
        /// <returns>新的哈希集，其所有键都是从之位键选择器函数派生的。如果一个或多个键相同，则忽略重复的键。</returns>
        public static HashSet<TKey> TryToHashSet<TSource, TKey>(
            IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // HashSet.Add returns false for a key already present, so duplicate keys are ignored
            // and never throw. An empty source yields an empty set.
            var lstKeySelector = new HashSet<TKey>();
            foreach (var item in source)
            {
                lstKeySelector.Add(keySelector(item));
            }
            return lstKeySelector;
        }

        /// <summary>
        /// 将序列以指定的键选择器函数派生的键将元素添加到形成键集的 System.Collections.Generic.HashSet\u003CT\u003E 中。
        /// </summary>
        /// <typeparam name="TSource">源序列元素类型。</typeparam>
        /// <typeparam name="TKey">HashSet 项的类型。</typeparam>
        /// <param name="source">源序列。</param>
        /// <param name="keySelector">用于从序列元素中提取键的函数。</param>
        /// <param name="predicate">筛选条件。为真，则赋为 HashSet</param>
        /// <returns>新的哈希集，其所有符合 predicate 条件的键都是从之位键选择器函数派生的。如果一个或多个键相同，则忽略重复的键。</returns>
        public static HashSet<TKey> TryToHashSet<TSource, TKey>(
            IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, bool> predicate)
        {
            // The predicate runs before keySelector, so the selector is never called for rejected
            // elements.
            var lstKeySelector = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (predicate(item))
                    lstKeySelector.Add(keySelector(item));
            }
            return lstKeySelector;
        }
    }
}
