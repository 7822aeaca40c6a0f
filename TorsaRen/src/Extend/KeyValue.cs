/*
 * A mutable key and value pair that, unlike KeyValuePair, has setters and a parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 可序列化的键值对(引用类型，可为 null)
    /// </summary>
    [Serializable]
    public class KeyValue<TKey, TValue>
    {
        public KeyValue() { }

        public KeyValue(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Copies the key and value out of a dictionary entry.
        /// </summary>
        public KeyValue(KeyValuePair<TKey, TValue> pair) : this(pair.Key, pair.Value) { }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}
