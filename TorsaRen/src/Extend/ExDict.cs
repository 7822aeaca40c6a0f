using System.Collections.Generic;

namespace TorsaRen.Extend
{
    public static class ExDict
    {
        /// <summary>
        /// 在字典中取值，如果没有，则返回默认值（Value 的默认值）
        /// </summary>
        /// <typeparam name="Key"></typeparam>
        /// <typeparam name="Value"></typeparam>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Value TryGetValue <Key,Value>(this IDictionary<Key, Value> dict, Key key)
        {
            // A missing key gives default(Value), which cannot be told apart from a stored
            // default.
            Value value;
            dict.TryGetValue(key, out value);
            return value;
        }
    }
}
