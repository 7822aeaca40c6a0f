/*
 * Keeps items in insertion order in a list and skips duplicates on Add. Contains and Add both
 * search the list using the list's own equality test, so each takes time that grows with Count.
 */
using System.Collections;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    public class ListHashSet<T> : IEnumerable<T>
    {
        public ListHashSet()
        {
            Values = new List<T>();
        }

        protected IList<T> Values { get; set; }

        public int Count
        {
            get { return Values.Count; }
        }

        public void Clear()
        {
            Values.Clear();
        }

        public bool Contains(T t)
        {
            return Values.IndexOf(t) >= 0;
        }

        public void Add(T t)
        {
            if (Values.IndexOf(t) < 0) Values.Add(t);
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (T value in Values) yield return value;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (T value in Values) yield return value;
        }
    }
}
