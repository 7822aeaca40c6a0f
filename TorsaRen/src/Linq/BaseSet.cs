/*
 * A generic set is built on a dictionary whose keys are the members. BaseSet performs every
 * operation through the protected Values dictionary. Each subclass constructor only chooses the
 * backing store: Dictionary, which is unordered, or SortedDictionary or SortedList, which
 * enumerate in key order. The sequence constructors add items one by one, so duplicates collapse,
 * and a null sequence yields an empty set.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TorsaRen.Extend
{
    /// <summary>
    /// .NET 2.0 式集合接口（不与 BCL 的 ISet&lt;T&gt; 同名）
    /// </summary>
    public interface ISet20<T> : IEnumerable<T>
    {
        int Count { get; }
        void Add(T t);
        bool Remove(T t);
        bool Contains(T t);
        void Clear();
        bool ElementEquals(IEnumerable<T> other);
        bool Overlaps(IEnumerable<T> other);
        void IntersectWith(IEnumerable<T> other);
        void UnionWith(IEnumerable<T> other);
    }

    public class BaseSet<T> : ISet20<T>
    {
        /// <summary>
        /// Only the keys carry meaning, and every value stored is false. This property must be
        /// assigned by a constructor before any other member is used.
        /// </summary>
        protected IDictionary<T, bool> Values { get; set; }

        public void Clear() { Values.Clear(); }

        public bool Contains(T t) { return Values.Keys.Contains(t); }

        public int Count { get { return Values.Count; } }

        /// <summary>
        /// Duplicates are skipped silently here, whereas IDictionary.Add would throw for an
        /// existing key.
        /// </summary>
        public void Add(T t) { if (!Values.ContainsKey(t)) Values.Add(t, false); }

        public bool Remove(T t) { return Values.Remove(t); }

        public IEnumerator<T> GetEnumerator() { foreach (T t in Values.Keys) yield return t; }

        IEnumerator IEnumerable.GetEnumerator() { foreach (T t in Values.Keys) yield return t; }

        public bool ElementEquals(IEnumerable<T> other)
        {
            if (other == null) throw new ArgumentNullException("other is null.");
            // otherDic collapses repeats in other, so the count check compares distinct elements.
            // For example, with this set {1,2}, other [1,1,2] gives 2 == 2 and returns true. Other
            // [1] returns false, and [3] returns false immediately.
            Dictionary<T, bool> otherDic = new Dictionary<T, bool>();
            foreach (T d in other)
            {
                if (!Values.ContainsKey(d)) return false;
                otherDic[d] = false;
            }
            return Values.Count == otherDic.Count;
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            if (other == null) throw new ArgumentNullException("other is null.");
            foreach (T t in other)
                if (Values.ContainsKey(t)) return true;
            return false;
        }

        [System.Security.SecurityCritical]
        public void IntersectWith(IEnumerable<T> other)
        {
            if (other == null) throw new ArgumentNullException("other is null.");
            Dictionary<T, bool> newDic = new Dictionary<T, bool>();
            foreach (T t in other)
                if (Values.ContainsKey(t)) newDic[t] = false;
            // The keys are copied to a list because removing from Values while enumerating its
            // live Keys would invalidate the enumerator.
            foreach (T t in new List<T>(Values.Keys))
                if (!newDic.ContainsKey(t)) Values.Remove(t);
        }

        public void UnionWith(IEnumerable<T> other)
        {
            if (other == null) throw new ArgumentNullException("other is null.");
            foreach (T t in other) this.Add(t);
        }

        public static bool ElementEquals<T0>(BaseSet<T0> s, BaseSet<T0> t)
        {
            // Null and empty count as equal. Once both counts match, checking that each member of
            // t is in s is enough, because sets hold no duplicates.
            if (s == null || s.Count == 0) return (t == null || t.Count == 0);
            else if (t == null || t.Count == 0) return false;
            else if (s.Count != t.Count) return false;
            foreach (T0 d in t) if (!s.Contains(d)) return false;
            return true;
        }
    }

    /// <summary>
    /// Hashset,无序
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class HashSet20<T> : BaseSet<T>
    {
        public HashSet20() { this.Values = new Dictionary<T, bool>(); }

        public HashSet20(IEnumerable<T> values)
            : this()
        {
            if (values != null)
            {
                foreach (T value in values) this.Add(value);
            }
        }
    }

    /// <summary>
    /// SortedDictionary，以红黑树实现的树状集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RBTreeSet20<T> : BaseSet<T>
    {
        public RBTreeSet20() { this.Values = new SortedDictionary<T, bool>(); }

        public RBTreeSet20(IEnumerable<T> values)
            : this()
        {
            if (values != null)
            {
                foreach (T value in values) this.Add(value);
            }
        }
    }

     /// <summary>
    /// 使用SortedList实现的有序集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortedSet20<T> : BaseSet<T>
    {
        public SortedSet20() { this.Values = new SortedList<T, bool>(); }

        public SortedSet20(IEnumerable<T> values)
            : this()
        {
            if (values != null)
            {
                foreach (T value in values) this.Add(value);
            }
        }
    }
}
