/*
 * Exposes one value as a sequence of zero or one items. When ExcludeDefaultValue is on, which is
 * the default, a value equal to default(T) (null, or 0 for int) gives an empty sequence. This lets
 * "no match" act like an empty group.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TorsaRen.Linq
{
    /// <summary>
    /// Just For LINQ.GroupJoin!!!!
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SingValueEnumerable<T> : IEnumerable<T>
    {
        public SingValueEnumerable(T value, bool excludeDefaultValue = true)
        {
            this.Value = value;
            this.ExcludeDefaultValue = excludeDefaultValue;
        }
        /// <summary>
        /// 当前值
        /// </summary>
        private T Value { get; set; }
        /// <summary>
        /// 是否跳过默认值
        /// </summary>
        private bool ExcludeDefaultValue { get; set; }
        /// <summary>
        /// 返回当前值
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // object.Equals also handles a null Value, and the check runs again on every
            // enumeration.
            if (ExcludeDefaultValue && object.Equals(Value, default(T))) yield break;

            yield return Value;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (ExcludeDefaultValue && object.Equals(Value, default(T))) yield break;

            yield return Value;
        }
    }
}
