/*
 * Provides LINQ-style extension methods over IEnumerable<T> without using System.Linq. They cover
 * conversion into dictionaries, sorted lists, sets, arrays and lists; filtering, projection and
 * concatenation; first, any, count and index lookups; and min, max, sum and ordering. Each method
 * walks its source with foreach and the static class holds no state, so every call re-enumerates
 * the source. Where, Union, Select and Take are iterator methods that do their work only as the
 * caller enumerates the result, while conversions and aggregates run to completion at once.
 * Conversions return null for a null source; most other methods enumerate the source directly and
 * fail on null.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;
using System.Collections;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 对于有程序基础(如C,C++,SQL)人员的通俗说明：
    /// 1.扩展方法的使用：
    /// SGLinq.Where(source,wherePredicate);
    /// source.Where(wherePredicate);(方便简洁)
    /// (source)扩展方法调用就像实例方法调用，
    /// 扩展方法的第一个参数类型，第二个参数形参，第三个...形参，
    /// 而调用时，直接传第二个参数，也就是source.xxx(yyy);
    /// 
    /// 一般用source.Select(predicate).ToList()，Take(n),
    /// Any(condition),First(condition),FirstOrDefault(condition),
    /// Count(condition),Union(x2),OrderBy(predicate),OrderByDescending(predicate)
    /// 
    /// 2.编写扩展方法：一般用于类或接口的静态类中定义和添加。
    /// 3.扩展方法不是类成员，不能被子类继承。仅仅是添加静态类中一个静态方法，第一个参数前面加this关键字。
    /// 4.添加了扩展方法后，实例方法中还可以调用扩展方法，并且可以直接调用٨_٨
    /// </summary>

    public static class SGLinq
    {
        /// <summary>
        /// IEnumerable&lt;T&gt; to Dictionary&lt;TKey,T&gt;
        /// </summary>
        public static Dictionary<TKey, TSource> ToDictionary<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // A null source gives back null instead of throwing, so callers must check the result;
            // an empty source gives an empty dictionary.
            if (source == null)
                return null;
            Dictionary<TKey, TSource> dictionary = new Dictionary<TKey, TSource>();
            // Dictionary.Add throws ArgumentException when keySelector returns a key already
            // present, so one duplicate aborts the whole conversion and no partial result is
            // returned. TryToDictionary keeps the last item per key instead. A null key also
            // throws.
            foreach (TSource item in source)
                dictionary.Add(keySelector(item), item);
            return dictionary;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to Dictionary&lt;TKey,T&gt; , will not be repeat
        /// </summary>
        public static Dictionary<TKey, TSource> TryToDictionary<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            Dictionary<TKey, TSource> dictionary = new Dictionary<TKey, TSource>();
            TKey key;
            foreach (TSource item in source)
            {
                // The key is computed once per item and reused for both the lookup and the store,
                // so keySelector runs exactly once per element.
                key = keySelector(item);
                // Later items overwrite earlier ones with the same key. For items A(key 1), B(key
                // 2), C(key 1) the result maps 1 to C and 2 to B, and nothing records that A was
                // ever seen.
                if (dictionary.ContainsKey(key))
                    dictionary[key] = item;
                else
                    dictionary.Add(key, item);
            }
            return dictionary;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedDictionary&lt;TKey,T&gt;
        /// </summary>
        public static SortedDictionary<TKey, TSource> ToSortedDictionary<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // No comparer is passed, so keys are ordered by the default comparer of TKey. A key
            // type that the default comparer cannot compare makes Add fail once a second key needs
            // comparing.
            SortedDictionary<TKey, TSource> sortedDictionary = new SortedDictionary<TKey, TSource>();
            // As in ToDictionary, a repeated key makes Add throw, so the source must have unique
            // keys.
            foreach (TSource item in source)
                sortedDictionary.Add(keySelector(item), item);
            return sortedDictionary;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedDictionary&lt;TKey,T&gt; , will not be repeat
        /// </summary>
        public static SortedDictionary<TKey, TSource> TryToSortedDictionary<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // The order of the result comes from the keys, not from the source. For source keys 3,
            // 1, 3 the result lists key 1 and then key 3, which holds the second item with key 3.
            SortedDictionary<TKey, TSource> sortedDictionary = new SortedDictionary<TKey, TSource>();
            TKey key;
            foreach (TSource item in source)
            {
                key = keySelector(item);
                // The ContainsKey check and the indexer set each search the tree, so a duplicate
                // costs two lookups; the last item with a given key is kept.
                if (sortedDictionary.ContainsKey(key))
                    sortedDictionary[key] = item;
                else
                    sortedDictionary.Add(key, item);
            }
            return sortedDictionary;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedList&lt;TKey,T&gt;
        /// </summary>
        public static SortedList<TKey, TSource> ToSortedList<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // SortedList keeps its keys in a sorted array, so each Add of a key smaller than the
            // ones already stored shifts later entries. A source already ordered by key avoids
            // that cost. Duplicate keys throw, as in ToDictionary.
            SortedList<TKey, TSource> sortedList = new SortedList<TKey, TSource>();
            foreach (TSource item in source)
                sortedList.Add(keySelector(item), item);
            return sortedList;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedList&lt;TKey,T&gt; , will not be repeat
        /// </summary>
        public static SortedList<TKey, TSource> TryToSortedList<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Same last-one-wins rule as TryToDictionary, applied to a sorted array instead of a
            // hash table.
            SortedList<TKey, TSource> sortedList = new SortedList<TKey, TSource>();
            TKey key;
            foreach (TSource item in source)
            {
                key = keySelector(item);
                if (sortedList.ContainsKey(key))
                    sortedList[key] = item;
                else
                    sortedList.Add(key, item);
            }
            return sortedList;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to HashSet20&lt;T&gt;. item not repeat
        /// </summary>
        public static HashSet20<TSource> ToHashSet<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                return null;
            // Items are handed to HashSet20.Add in source order, and the set alone decides what
            // happens to a repeated item.
            HashSet20<TSource> hashSet = new HashSet20<TSource>();
            foreach (TSource item in source)
                hashSet.Add(item);
            return hashSet;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to HashSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static HashSet20<TKey> ToHashSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Only the selected keys are stored and the source items themselves are dropped, so
            // the result cannot lead back to the item that produced a key.
            HashSet20<TKey> hashSet = new HashSet20<TKey>();
            foreach (TSource item in source)
                hashSet.Add(keySelector(item));
            return hashSet;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to HashSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static HashSet20<TKey> ToHashSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            HashSet20<TKey> hashSet = new HashSet20<TKey>();
            // The predicate is tested first, so keySelector runs only for matching items and can
            // rely on whatever the predicate checked.
            foreach (TSource item in source)
                if (predicate(item))
                    hashSet.Add(keySelector(item));
            return hashSet;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedSet20&lt;T&gt;. item not repeat
        /// </summary>
        public static SortedSet20<TSource> ToSortedSet<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                return null;
            // Items go to SortedSet20.Add in source order; ordering and handling of repeats belong
            // to SortedSet20.
            SortedSet20<TSource> set = new SortedSet20<TSource>();
            foreach (TSource item in source)
                set.Add(item);
            return set;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static SortedSet20<TKey> ToSortedSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Stores only the projected keys, one Add per source item.
            SortedSet20<TKey> set = new SortedSet20<TKey>();
            foreach (TSource item in source)
                set.Add(keySelector(item));
            return set;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to SortedSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static SortedSet20<TKey> ToSortedSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            SortedSet20<TKey> set = new SortedSet20<TKey>();
            // Filters before projecting, as the HashSet20 overload does, so keySelector never sees
            // a rejected item.
            foreach (TSource item in source)
                if (predicate(item))
                    set.Add(keySelector(item));
            return set;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to RBTreeSet20&lt;T&gt;. item not repeat
        /// </summary>
        public static RBTreeSet20<TSource> ToRBTreeSet<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                return null;
            // Items go to RBTreeSet20.Add in source order; ordering and handling of repeats belong
            // to RBTreeSet20.
            RBTreeSet20<TSource> set = new RBTreeSet20<TSource>();
            foreach (TSource item in source)
                set.Add(item);
            return set;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to RBTreeSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static RBTreeSet20<TKey> ToRBTreeSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Stores only the projected keys, one Add per source item.
            RBTreeSet20<TKey> set = new RBTreeSet20<TKey>();
            foreach (TSource item in source)
                set.Add(keySelector(item));
            return set;
        }
        /// <summary>
        ///  IEnumerable&lt;T&gt; to RBTreeSet20&lt;TKey&gt;. key not repeat
        /// </summary>
        public static RBTreeSet20<TKey> ToRBTreeSet<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            RBTreeSet20<TKey> set = new RBTreeSet20<TKey>();
            // The predicate gates keySelector exactly as in the other filtered set conversions.
            foreach (TSource item in source)
                if (predicate(item))
                    set.Add(keySelector(item));
            return set;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; 类型进行条件查询 ：如果whereList=null or whereList.Count==0,则返回source
        /// </summary>
        /// <remarks>
        /// WhereList的条件表达式字段格式如下，大小写不敏感。(支持多条件添加,OR,AND区分连接，默认AND)
        /// <example>
        /// WhereList list=new WhereList();
        /// list.Add("price>1.5");//字段price，和条件数字的前后或者里面不能有空格，否则将被当作一个字符串
        /// list.Add("Persons LIKE 'G__'");//字段Persons，字符串条件用单引号' ',否则当作字段
        /// list.Add("Persons LIKE '%my'");
        /// list.Add("Orders !=12");
        /// list.Add("Orders IN (12,52,23)");
        /// list.Add("Orders NOT IN (12,52,23)");
        /// t[] array=collection.Where(whereList).ToArray();
        /// </example>
        /// </remarks>
        public static IEnumerable<TSource> Where<TSource>(this IEnumerable<TSource> source, WhereList whereList)
        {
            // A null and an empty list both mean no filtering, and the same source reference comes
            // back untouched, even a null one. In that case no WhereListFilter is built at all.
            if (whereList == null || whereList.Count == 0)
                return source;
            // A new WhereListFilter is built from the list on every call, and this method only
            // hands the source to its Query method for the actual condition matching.
            WhereListFilter<TSource> filter = new WhereListFilter<TSource>(whereList);
            return filter.Query(source);
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to T[]
        /// </summary>
        public static TSource[] ToArray<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                return null;
            // Items are buffered in a List because an IEnumerable does not expose its length in
            // advance. The final ToArray then copies them into an exactly sized array, so each
            // element is copied twice.
            List<TSource> list = new List<TSource>();
            foreach (TSource item in source)
                list.Add(item);
            return list.ToArray();
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to T[]
        /// </summary>
        public static TKey[] ToArray<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Each key is projected as it is read, so the array holds keySelector results in
            // source order, with one entry per source item and repeats kept.
            List<TKey> list = new List<TKey>();
            foreach (TSource item in source)
                list.Add(keySelector(item));
            return list.ToArray();
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; 类型进行条件查询 ：WhereLambda(t=>t.xx==xx|| t.yy=="xxx");
        /// </summary>
        public static IEnumerable<TSource> Where<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // This is deferred: nothing runs until the result is enumerated, so a null source or a
            // throwing predicate shows up at that point, not at the call. Each new enumeration of
            // the result runs the predicate on every item again.
            foreach (TSource item in source)
            {
                if (predicate(item))//条件继续循环
                    yield return item;
            }
        }
        /// <summary>
        /// 连接两个集合(不去重)，依次返回first与second的元素，为null的集合跳过
        /// </summary>
        public static IEnumerable<TSource> Union<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second)
        {
            // This is plain concatenation with repeats kept. For first {1, 2} and second {2, 3}
            // the result is 1, 2, 2, 3, and second is not touched until first is exhausted.
            if (first != null)
                foreach (TSource item in first)
                    yield return item;
            if (second != null)
                foreach (TSource item in second)
                    yield return item;
        }
        /// <summary>
        /// 对集合的所有元素进行操作，返回新的集合：SelectLambda(t=>t.id), SelectLambda(t=>new {t.xx,t.yy});
        /// </summary>
        public static IEnumerable<TResult> Select<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> predicate)
        {
            // This is a deferred one-to-one projection, so the result has as many elements as the
            // source. The projection runs again on each enumeration of the result.
            foreach (TSource item in source)
            {
                yield return predicate(item);
            }
        }
        /// <summary>
        /// 带条件的对集合的元素进行操作，返回新的集合：Select(t=>t.id,t=>t.aa)
        /// </summary>
        public static IEnumerable<TResult> Select<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, bool> wherePredicate, Func<TSource, TResult> selectPredicate)
        {
            // The filter runs before the projection. For items {1, 2, 3} with wherePredicate x > 1
            // and selectPredicate x * 10, the result is 20, 30 and selectPredicate is never called
            // for 1.
            foreach (TSource item in source)
            {
                if (wherePredicate(item))
                    yield return selectPredicate(item);
            }
        }

        /// <summary>
        /// IEnumerable&lt;T&gt; To T：获取集合中第一个对象
        /// </summary>
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            // The method returns during the first iteration, so at most one element is read. For
            // an empty source it returns default(TSource), which is null for reference types and 0
            // for numbers, so a real 0 or null first element looks the same as an empty source.
            foreach (TSource item in source)
            {
                return item;
            }
            return default(TSource);
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; To T：获取集合中第一个对象
        /// </summary>
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // Stops at the first item the predicate accepts. When none matches it returns
            // default(TSource), after the predicate has run on every item.
            foreach (TSource item in source)
            {
                if (predicate(item)) return item;
            }
            return default(TSource);
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; To T：获取集合中第一个对象
        /// </summary>
        public static TSource First<TSource>(this IEnumerable<TSource> source)
        {
            // An empty source ends in a plain System.Exception with the message text above, not a
            // more specific exception type, so callers can only catch it as Exception.
            foreach (TSource item in source)
            {
                return item;
            }
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; To T：获取集合中第一个对象
        /// </summary>
        public static TSource First<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // Same as the overload above, but the exception is raised only after every item has
            // failed the predicate.
            foreach (TSource item in source)
            {
                if (predicate(item)) return item;
            }
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// ICollection To object：获取集合中第一个对象
        /// </summary>
        public static object FirstOrDefault(this ICollection source, Func<object, bool> predicate)
        {
            // A non-generic ICollection yields its items as object, so value-type elements reach
            // the predicate boxed. When nothing matches the result is null, whatever the element
            // type.
            foreach (object item in source)
            {
                if (predicate(item)) return item;
            }
            return null;
        }
        /// <summary>
        /// ICollection To object：获取集合中第一个对象
        /// </summary>
        public static object First(this ICollection source, Func<object, bool> predicate)
        {
            // Like the generic First, this scans until a match and throws a plain Exception when
            // the predicate rejects every item.
            foreach (object item in source)
            {
                if (predicate(item)) return item;
            }
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; to boolean
        /// </summary>
        public static bool Any<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // Returns true on the first match and reads no further. An empty source gives false
            // without calling the predicate.
            foreach (TSource item in source)
            {
                if (predicate(item))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; 或 IEnumerable&lt;t[属性]&gt; To List&lt;T&gt;
        /// </summary>
        public static List<TSource> ToList<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null)
                return null;
            // The List constructor copies every element at once, so later changes to the source do
            // not show up in the returned list.
            return new List<TSource>(source);
        }
        /// <summary>
        /// IEnumerable&lt;T&gt; 或 IEnumerable&lt;t[属性]&gt; To List&lt;TKey&gt;
        /// </summary>
        public static List<TKey> ToList<TKey, TSource>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            if (source == null)
                return null;
            // Keys are added in source order with repeats kept, so the list has exactly one entry
            // per source item.
            List<TKey> list = new List<TKey>();
            foreach (TSource item in source)
                list.Add(keySelector(item));
            return list;
        }
        /// <summary>
        /// IEnumerable&lt;T&gt;查询：找出符合条件的第一个值的位置（索引），没找到返回：-1
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // The position counts every element passed over, matching or not. For {5, 7, 9} with
            // predicate x == 9 the index goes 0, 1, 2 and 2 is returned; with no match the loop
            // ends and -1 comes back.
            int index = 0;
            foreach (TSource item in source)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
        /// <summary>
        /// 查询满足条件的对象数量
        /// </summary>
        public static int Count<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            // The whole source is always scanned, since the count needs every item tested.
            int n = 0;
            foreach (TSource item in source)
                if (predicate(item))
                    n++;
            return n;
        }
        /// <summary>
        /// 统计总记录数
        /// </summary>
        public static int Count<TSource>(this IEnumerable<TSource> source)
        {
            int n = 0;
            // Counts by walking every element, even when the source is a collection that already
            // knows its size, so the cost grows with the length and a lazy source is run in full.
            foreach (TSource item in source)
                n++;
            return n;
        }

        /// <summary>
        /// 获取指定的数量，从前到后指定count数量，使用延迟加载模式！
        /// </summary>
        /// <param name="count">如果类型超过，则按照类型的长度。如果<=0,返回一个空的</param>
        public static IEnumerable<TSource> Take<TSource>(this IEnumerable<TSource> source, int count)
        {
            // Because this is an iterator method, each enumeration of the result starts again from
            // the count that was passed.
            foreach (TSource item in source)
            {
                // The post-decrement tests the old value. With count 2: the first item sees 2 and
                // is yielded, the second sees 1 and is yielded, and the third sees 0 and stops the
                // loop. The source is therefore advanced one element past the last one returned,
                // and for count <= 0 its first element is still fetched.
                if (count-- <= 0)
                    yield break;
                yield return item;
            }
        }

        /// <summary>
        /// 求最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static decimal Max(this IEnumerable<decimal> source)
        {
            // A nullable accumulator marks that no element has been seen yet, so any value,
            // including a negative one, can become the first maximum. For {3, 7, 5}: n goes null →
            // 3, 7 replaces 3, and 5 does not replace 7, so 7 is returned.
            decimal? n = null;
            foreach (decimal item in source)
            {
                // The explicit null test is needed because a lifted comparison with a null operand
                // is false. Without it, n would stay null and the method would always throw.
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static double Max(this IEnumerable<double> source)
        {
            // Same nullable-accumulator pattern as the decimal overload; each element is copied
            // into item before the comparison.
            double? n = null;
            double item;
            foreach (double oitem in source)
            {
                item = oitem;
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static float Max(this IEnumerable<float> source)
        {
            // Same pattern for float: an empty source leaves n null and ends in the exception
            // below.
            float? n = null;
            float item;
            foreach (float oitem in source)
            {
                item = oitem;
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static int Max(this IEnumerable<int> source)
        {
            // Same pattern for int; the first element always replaces the null accumulator.
            int? n = null;
            foreach (int item in source)
            {
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static long Max(this IEnumerable<long> source)
        {
            // Same pattern for long.
            long? n = null;
            foreach (long item in source)
            {
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最大值,如果source为null则抛出异常,没有元素则返回null
        /// </summary>
        public static string Max(this IEnumerable<string> source)
        {
            string s = null;
            // A separate flag is kept because null is both a valid element and the starting value,
            // so s == null cannot mean nothing was seen yet. An empty source returns null, and so
            // does a source holding only nulls.
            bool hasValue = false;
            foreach (string item in source)
            {
                // string.Compare with two arguments is a culture-sensitive comparison that ranks
                // null below any string. For {null, "b", "a"}: null is taken first, "b" compares
                // greater and replaces it, and "a" does not, so "b" is returned.
                if (!hasValue || string.Compare(s, item) < 0)
                {
                    s = item;
                    hasValue = true;
                }
            }
            return s;
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static decimal Max<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            // item is nullable too, so each selector result is converted and compared against n by
            // lifted comparison. For prices {2.5, 9, 4} the result is 9, and the selector runs
            // once per item.
            decimal? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static double Max<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            // Same per-item selector pattern for double.
            double? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static float Max<TSource>(this IEnumerable<TSource> source, Func<TSource, float> selector)
        {
            // Same per-item selector pattern for float.
            float? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static int Max<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            // Same per-item selector pattern for int.
            int? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static long Max<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            // Same per-item selector pattern for long.
            long? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n < item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最大值,如果source为null则抛出异常,没有元素则返回null
        /// </summary>
        public static string Max<TSource>(this IEnumerable<TSource> source, Func<TSource, string> selector)
        {
            string n = null, item;
            // Same flag rule as the string Max overload above: an empty source or a selector that
            // only returns null gives null.
            bool hasValue = false;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (!hasValue || string.Compare(n, item) < 0)
                {
                    n = item;
                    hasValue = true;
                }
            }
            return n;
        }
        /// <summary>
        /// 求最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static decimal Min(this IEnumerable<decimal> source)
        {
            // This mirrors Max with > in place of <, so a later element replaces n only when it is
            // strictly smaller. For {4, 1, 1} the first 1 is kept.
            decimal? n = null;
            foreach (decimal item in source)
            {
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static double Min(this IEnumerable<double> source)
        {
            // Same nullable-accumulator minimum for double.
            double? n = null;
            double item;
            foreach (double oitem in source)
            {
                item = oitem;
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static float Min(this IEnumerable<float> source)
        {
            // Same minimum pattern for float.
            float? n = null;
            float item;
            foreach (float oitem in source)
            {
                item = oitem;
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static int Min(this IEnumerable<int> source)
        {
            // Same minimum pattern for int.
            int? n = null;
            foreach (int item in source)
            {
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static long Min(this IEnumerable<long> source)
        {
            // Same minimum pattern for long.
            long? n = null;
            foreach (long item in source)
            {
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 求最小值,如果source为null则抛出异常,没有元素则返回null
        /// </summary>
        public static string Min(this IEnumerable<string> source)
        {
            string s = null;
            // A null element ranks below every string under string.Compare, so once a null is
            // taken it stays the minimum. For {"b", null, "a"} the result is null.
            bool hasValue = false;
            foreach (string item in source)
            {
                if (!hasValue || string.Compare(s, item) > 0)
                {
                    s = item;
                    hasValue = true;
                }
            }
            return s;
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static decimal Min<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> selector)
        {
            // The selector runs once per item and the smallest projected value is returned. An
            // empty source throws.
            decimal? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static double Min<TSource>(this IEnumerable<TSource> source, Func<TSource, double> selector)
        {
            // Same selector-based minimum for double.
            double? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static float Min<TSource>(this IEnumerable<TSource> source, Func<TSource, float> selector)
        {
            // Same selector-based minimum for float.
            float? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static int Min<TSource>(this IEnumerable<TSource> source, Func<TSource, int> selector)
        {
            // Same selector-based minimum for int.
            int? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null或没有这个元素，则抛出异常
        /// </summary>
        public static long Min<TSource>(this IEnumerable<TSource> source, Func<TSource, long> selector)
        {
            // Same selector-based minimum for long.
            long? n = null, item;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (n == null || n > item)
                    n = item;
            }
            if (n != null) return n.Value;
            throw new Exception("元素不存在");
        }
        /// <summary>
        /// 计算selector的最小值,如果source为null则抛出异常,没有元素则返回null
        /// </summary>
        public static string Min<TSource>(this IEnumerable<TSource> source, Func<TSource, string> selector)
        {
            string n = null, item;
            // Flag-based minimum over selected strings, with the same null and empty rules as the
            // string Min overload.
            bool hasValue = false;
            foreach (TSource oitem in source)
            {
                item = selector(oitem);
                if (!hasValue || string.Compare(n, item) > 0)
                {
                    n = item;
                    hasValue = true;
                }
            }
            return n;

        }
        /// <summary>
        /// 升序，排序
        /// </summary>
        public static IEnumerable<TSource> OrderBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Passes null as the comparer and false as the descending flag to OrderedEnumerable,
            // and returns the sequence produced by its Each method.
            return new OrderedEnumerable<TSource, TKey>(source, keySelector, null, false).Each();
        }
        /// <summary>
        /// 升序，排序
        /// </summary>
        public static IEnumerable<TSource> OrderBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
        {
            // The same construction with a caller-supplied comparer for TKey, passed through
            // unchanged.
            return new OrderedEnumerable<TSource, TKey>(source, keySelector, comparer, false).Each();
        }
        /// <summary>
        /// 降序，排序
        /// </summary>
        public static IEnumerable<TSource> OrderByDescending<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Passes true as the descending flag; this is the only difference from the matching
            // OrderBy.
            return new OrderedEnumerable<TSource, TKey>(source, keySelector, null, true).Each();
        }
        /// <summary>
        /// 降序，排序
        /// </summary>
        public static IEnumerable<TSource> OrderByDescending<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
        {
            // A descending order that also forwards the caller's comparer.
            return new OrderedEnumerable<TSource, TKey>(source, keySelector, comparer, true).Each();
        }
        /// <summary>
        /// 计算集合的和
        /// </summary>
        public static decimal Sum(this IEnumerable<decimal> source)
        {
            // An empty source sums to 0. Decimal addition throws OverflowException when the total
            // leaves the decimal range.
            decimal ret = 0;
            foreach (var item in source)
                ret += item;
            return ret;
        }
        /// <summary>
        /// 计算集合的和
        /// </summary>
        public static double Sum(this IEnumerable<double> source)
        {
            // Double addition does not throw; a total beyond the double range becomes infinity
            // instead.
            double ret = 0;
            double item;
            foreach (var o in source)
            {
                item = (double)o;
                ret += item;
            }
            return ret;
        }
        /// <summary>
        /// 计算集合的和
        /// </summary>
        public static float Sum(this IEnumerable<float> source)
        {
            // A float accumulator rounds each partial sum to float precision, so a long run of
            // small values can lose their low digits.
            float ret = 0;
            float item;
            foreach (var o in source)
            {
                item = (float)o;
                ret += item;
            }
            return ret;
        }
        /// <summary>
        /// 计算集合的和
        /// </summary>
        public static int Sum(this IEnumerable<int> source)
        {
            // Int addition wraps on overflow unless the build turns on checked arithmetic, so a
            // large total can come back negative.
            int ret = 0;
            foreach (var item in source)
                ret += item;
            return ret;
        }
        /// <summary>
        /// 计算集合的和
        /// </summary>
        public static long Sum(this IEnumerable<long> source)
        {
            // Long accumulation follows the same overflow rule as the int overload.
            long ret = 0;
            foreach (var item in source)
                ret += item;
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static decimal Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, decimal> expression)
        {
            // The expression runs once per item and the results are added in source order,
            // starting from 0.
            decimal ret = 0;
            foreach (var item in source)
                ret += expression(item);
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static double Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, double> expression)
        {
            // Same per-item summation for double.
            double ret = 0;
            foreach (var item in source)
                ret += expression(item);
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static float Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, float> expression)
        {
            // Same per-item summation for float.
            float ret = 0;
            foreach (var item in source)
                ret += expression(item);
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static int Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, int> expression)
        {
            // Same per-item summation for int, with the same overflow rule as the int Sum above.
            int ret = 0;
            foreach (var item in source)
                ret += expression(item);
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static int Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, int> expression, Func<TSource, bool> selector)
        {
            // Here the parameter called selector is the filter and expression supplies the value.
            // For items {1, 2, 3} with expression x * 10 and selector x != 2 the total is 10 + 30
            // = 40, and expression is never run for 2.
            int ret = 0;
            foreach (var item in source)
                if (selector(item))
                    ret += expression(item);
            return ret;
        }
        /// <summary>
        /// 计算表达式predicate集合的和,如：predicate(thisItem)
        /// </summary>
        public static long Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, long> expression)
        {
            // Same per-item summation for long.
            long ret = 0;
            foreach (var item in source)
                ret += expression(item);
            return ret;
        }
    }
}
