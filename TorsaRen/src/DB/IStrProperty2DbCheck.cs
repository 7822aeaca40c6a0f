/*
 * Declares operations that either cut or check the string properties of one object or a list of
 * objects, optionally limited to the named properties.
 */
namespace TorsaRen.DB
{
    using System.Collections.Generic;
    using TorsaRen.Extend;

    public interface IStrProperty2DbCheck
    {
        void StringPropertyAutoCut<T>(T value);
        void StringPropertyAutoCut<T>(T value, string[] properties);
        void StringPropertyAutoCut<T>(IList<T> values);
        void StringPropertyAutoCut<T>(IList<T> values, string[] properties);
        /// <summary>
        /// Checking returns a KeyText&lt;bool&gt; result instead of changing the value.
        /// </summary>
        KeyText<bool> StringPropertyCheck<T>(T value);
        KeyText<bool> StringPropertyCheck<T>(T value, string[] properties);
    }
}
