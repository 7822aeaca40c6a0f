/*
 * Counts integers per key in a private dictionary. Add and Dec create a key on first use, so Dec
 * on an unseen key starts it negative, and Reset sets a key to 0 without removing it. When the
 * counter is built with ignoreDefaultKey, every call that takes a key ignores keys equal to
 * default(TKey), such as null or 0. Max and Min scan all entries, and the indexer reads absent
 * keys as 0.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 对象计数器
    /// 线程不安全
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public class ExCounter<TKey> : IEnumerable<KeyValuePair<TKey, int>>
    {
        /// <summary>
        /// With ignoreDefaultKey true, default(TKey) is never stored, e.g. null for string keys or
        /// 0 for int keys.
        /// </summary>
        public ExCounter(bool ignoreDefaultKey)
        {
            this.IgnoreDefaultKey = ignoreDefaultKey;
            this.Values = new Dictionary<TKey, int>();
        }

        #region 属性
        private bool IgnoreDefaultKey { get; set; }
        private IDictionary<TKey, int> Values { get; set; }
        #endregion
        #region 计数操作
        public void Add(TKey key)
        {
            if (this.IgnoreDefaultKey && EqualityComparer<TKey>.Default.Equals(default(TKey), key)) return;
            Add(key, 1);
        }
        public void Add(TKey key, int count)
        {
            if (this.IgnoreDefaultKey && EqualityComparer<TKey>.Default.Equals(default(TKey), key)) return;
            // Counts accumulate without bounds and may go negative. For example, Add("a") twice
            // and then Add("a", 3) gives 5.
            if (Values.ContainsKey(key)) Values[key] += count;
            else Values[key] = count;
        }
        public void Dec(TKey key)
        {
            if (this.IgnoreDefaultKey && EqualityComparer<TKey>.Default.Equals(default(TKey), key)) return;
            Dec(key, 1);
        }
        public void Dec(TKey key, int count)
        {
            if (this.IgnoreDefaultKey && EqualityComparer<TKey>.Default.Equals(default(TKey), key)) return;
            // An unseen key is created at -count, so Dec("b", 2) on an empty counter stores -2,
            // and "b" then appears in enumeration and in Min.
            if (Values.ContainsKey(key)) Values[key] -= count;
            else Values[key] = -count;
        }
        public void Reset(TKey key)
        {
            if (this.IgnoreDefaultKey && EqualityComparer<TKey>.Default.Equals(default(TKey), key)) return;
            // The key stays with value 0 rather than being removed, so it still shows up in
            // enumeration, Max and Min.
            this.Values[key] = 0;
        }
        public void Clear()
        {
            this.Values.Clear();
        }
        #endregion
        #region  访问计数值
        public IEnumerator<KeyValuePair<TKey, int>> GetEnumerator()
        {
            // Yields the live dictionary entries, so calling Add, Dec or Reset during enumeration
            // makes the Dictionary enumerator throw InvalidOperationException.
            foreach (var kv in this.Values) yield return kv;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (var kv in this.Values) yield return kv;
        }
        public KeyValue<TKey, int> Max
        {
            get
            {
                // An empty counter returns null, so callers must check for null.
                if (this.Values.Count == 0) return null;
                KeyValue<TKey, int> max = null;
                foreach (var item in this.Values)
                {
                    // The strict comparison keeps the first of tied entries in enumeration order.
                    // For {a:3, b:5, c:5} enumerated in that order, the result is b.
                    if (max == null || item.Value > max.Value)
                        max = new KeyValue<TKey, int>(item);
                }
                return max;
            }
        }
        public KeyValue<TKey, int> Min
        {
            get
            {
                if (this.Values.Count == 0) return null;
                KeyValue<TKey, int> min = null;
                foreach (var item in this.Values)
                {
                    if (min == null || item.Value < min.Value)
                        min = new KeyValue<TKey, int>(item);
                }
                return min;
            }
        }
        public int this[TKey key]
        {
            // Absent keys read as 0 and are not added, unlike Reset.
            get { return ExDict.TryGetValue(this.Values, key); }
        }
        #endregion
    }
}
