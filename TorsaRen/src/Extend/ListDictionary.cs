/*
 * Implements IDictionary with two parallel lists, where the key at index i pairs with the value at
 * index i. Every lookup is a linear IndexOf scan over the keys using their equality. Add, the
 * indexer, Remove and Clear change both lists together so the indexes stay aligned, and
 * enumeration walks the lists by index in insertion order. GetEfficientDict chooses between this
 * and a hash Dictionary by expected size.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 一个简单的字典视图，其用List实现的，引入的目的就是使用了IndexOf方法，因为可以在元素数少的时候保持较好的效率
    /// 其工厂针对泛型
    /// </summary>
    public class ListDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        public ListDictionary()
        {
            _Keys = new List<TKey>();
            _Values = new List<TValue>();
        }

        /// <summary>
        /// Sizes above 30 get a hash Dictionary, since linear scans grow with the count; 30 or
        /// fewer get the list version. Example: 30 gives ListDictionary and 31 gives Dictionary.
        /// size only picks the type and is not used as a capacity.
        /// </summary>
        public static IDictionary<TKey, TValue> GetEfficientDict(int size)
        {
            if (size > 30)
                return new Dictionary<TKey, TValue>();
            else
                return new ListDictionary<TKey, TValue>();
        }


        /// <summary>
        /// A null or empty source leaves both lists empty; otherwise pairs are appended in the
        /// source's enumeration order without a duplicate check.
        /// </summary>
        public ListDictionary(IDictionary<TKey, TValue> values)
            : this()
        {
            if (values == null || values.Count == 0) return;

            foreach (KeyValuePair<TKey, TValue> kvp in values)
            {
                _Keys.Add(kvp.Key);
                _Values.Add(kvp.Value);
            }
        }

        /// <summary>
        /// Keys and values by position. Both lists must keep the same length, and Count reads only
        /// the key list.
        /// </summary>
        private IList<TKey> _Keys;

        private IList<TValue> _Values;

        #region IDictionary<TKey,TValue> 成员

        /// <summary>
        /// Returns a copy, so adding to or removing from it does not change the dictionary, and
        /// later changes to the dictionary are not seen in it.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                return new List<TKey>(_Keys);
            }
        }

        public ICollection<TValue> Values
        {
            get
            {
                return new List<TValue>(_Values);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> 成员

        public void Clear()
        {
            _Keys.Clear();
            _Values.Clear();
        }

        public int Count
        {
            get { return _Keys.Count; }
        }

        #endregion

        #region IDictionary<TKey,TValue> 成员

        public TValue this[TKey key]
        {
            get
            {
                // A missing key gives index -1, which the list indexer rejects with
                // ArgumentOutOfRangeException rather than KeyNotFoundException.
                return _Values[_Keys.IndexOf(key)];
            }
            set
            {
                // Works as add-or-replace: an existing key keeps its position and gets the new
                // value, while a new key is appended at the end of both lists.
                int i = _Keys.IndexOf(key);
                if (i >= 0)
                    _Values[i] = value;
                else
                {
                    _Keys.Add(key);
                    _Values.Add(value);
                }
            }
        }

        public void Add(TKey key, TValue value)
        {
            // Unlike the indexer setter, a key that is already present is an error here.
            int i = _Keys.IndexOf(key);
            if (i >= 0)
                throw new ArgumentException("An element with the same key already exists in the " + GetType().Name);

            _Keys.Add(key);
            _Values.Add(value);
        }

        public bool ContainsKey(TKey key)
        {
            return _Keys.IndexOf(key) >= 0;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            int i = _Keys.IndexOf(key);
            if (i >= 0)
            {
                value = _Values[i];
                return true;
            }
            else
            {
                value = default(TValue);
                return false;
            }
        }

        public bool Remove(TKey key)
        {
            int i = _Keys.IndexOf(key);
            if (i >= 0)
            {
                _Keys.RemoveAt(i);
                _Values.RemoveAt(i);
                return true;
            }
            else
                return false;
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> 成员

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            this.Add(item.Key, item.Value);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            int i = _Keys.IndexOf(item.Key);
            // The key must exist and the stored value must equal the given one under the default
            // comparer, so a matching key with a different value gives false.
            return i >= 0 && EqualityComparer<TValue>.Default.Equals(_Values[i], item.Value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // No bounds check: the array needs Count free slots starting at arrayIndex, else the
            // write past its end throws.
            for (int i = 0; i < _Keys.Count; i++)
            {
                array[arrayIndex + i] = new KeyValuePair<TKey, TValue>(_Keys[i], _Values[i]);
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when key and value both match; the short-circuit skips the key removal
            // when Contains is false.
            return this.Contains(item) && this.Remove(item.Key);
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>> 成员

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // The iterator reads the lists lazily at each step, so pairs come in insertion order,
            // with replaced values kept in their original position.
            for (int i = 0; i < _Keys.Count; i++)
            {
                yield return new KeyValuePair<TKey, TValue>(_Keys[i], _Values[i]);
            }
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            for (int i = 0; i < _Keys.Count; i++)
            {
                yield return new KeyValuePair<TKey, TValue>(_Keys[i], _Values[i]);
            }
        }

        #endregion
    }
}
