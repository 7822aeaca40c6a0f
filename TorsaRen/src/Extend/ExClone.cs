/*
 * Shallow copy by reflection of public instance properties between objects of possibly different
 * types, matched by property name.
 */
using System;
using System.Reflection;

namespace TorsaRen.Extend
{
    public static class ExClone
    {
        /// <summary>
        /// 把 source 的公共可读属性值赋给 target 中同名、可写且类型相容的属性(浅复制)；skipNames 中的属性不复制
        /// </summary>
        public static void CopyProperty<TS, TD>(this TS source, TD target, params string[] skipNames)
        {
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Source properties that cannot be read, that are indexed, or whose names are in
                // skipNames are passed over.
                if (!sp.CanRead || sp.GetIndexParameters().Length > 0 || Array.IndexOf(skipNames, sp.Name) >= 0) continue;
                PropertyInfo tp = target.GetType().GetProperty(sp.Name, BindingFlags.Public | BindingFlags.Instance);
                // The check uses declared types, so a string property can be copied into an object
                // property but not the reverse.
                if (tp != null && tp.CanWrite && tp.GetIndexParameters().Length == 0 && tp.PropertyType.IsAssignableFrom(sp.PropertyType))
                    tp.SetValue(target, sp.GetValue(source, null), null);
            }
        }
    }
}
