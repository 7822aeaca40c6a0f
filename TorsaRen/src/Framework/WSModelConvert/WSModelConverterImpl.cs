/*
 * Copies values between local models and WebService proxy types by walking their properties.
 * Convert, ToList and ToArray all go through the recursive ConvertTo. ConvertTo passes simple
 * values through or converts them, maps enums by name, and rebuilds arrays and generic collections
 * element by element. Any other target type is created with its parameterless constructor, and
 * each writable property is filled from the source property of the same name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TorsaRen.Framework.WSModelConvert
{
    /// <summary>
    /// 本地模型与 WebService 代理类之间的转换
    /// </summary>
    public interface IWSModelConverter
    {
        TTo Convert<TFrom, TTo>(TFrom value);
        List<TTo> ToList<TFrom, TTo>(IEnumerable<TFrom> values);
        TTo[] ToArray<TFrom, TTo>(IEnumerable<TFrom> values);
    }

    /// <summary>
    /// 按属性名深拷贝：嵌套对象、数组与列表互转、枚举按名称；KeyTextOfX 与 KeyText&lt;X&gt; 等同名属性相对应，
    /// 目标中没有的属性被略过
    /// </summary>
    public class WSModelConverterImpl : IWSModelConverter
    {
        public TTo Convert<TFrom, TTo>(TFrom value)
        {
            return (TTo)ConvertTo(value, typeof(TTo));
        }

        public List<TTo> ToList<TFrom, TTo>(IEnumerable<TFrom> values)
        {
            // A null sequence gives null; each element is converted on its own.
            return values == null ? null : values.Select(x => Convert<TFrom, TTo>(x)).ToList();
        }

        public TTo[] ToArray<TFrom, TTo>(IEnumerable<TFrom> values)
        {
            return values == null ? null : values.Select(x => Convert<TFrom, TTo>(x)).ToArray();
        }

        /// <summary>
        /// Types copied as a value rather than property by property.
        /// </summary>
        static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)
                || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(TimeSpan);
        }

        object ConvertTo(object value, Type to)
        {
            // The check runs before Nullable is unwrapped. So a null for int gives 0, while a null
            // for int? gives null, because creating an empty Nullable instance yields null.
            if (value == null)
                return to.IsValueType ? Activator.CreateInstance(to) : null;
            to = Nullable.GetUnderlyingType(to) ?? to;
            Type from = value.GetType();
            // An object target gets the same instance back, not a copy.
            if (to == typeof(object) || (IsSimple(to) && to.IsAssignableFrom(from)))
                return value;
            if (to.IsEnum)
                return value is string || from.IsEnum ? Enum.Parse(to, value.ToString()) : Enum.ToObject(to, value);
            if (IsSimple(to))
                return System.Convert.ChangeType(value, to);
            if (IsSimple(from))
                return null; // 简单值（如文本）不能按属性拷贝为对象，由调用方另行转换

            // The element type is the array element or the first generic argument of a generic
            // enumerable target.
            Type item = to.IsArray ? to.GetElementType()
                : to.IsGenericType && typeof(IEnumerable).IsAssignableFrom(to) ? to.GetGenericArguments()[0] : null;
            if (item != null && value is IEnumerable)
            {
                // Items are first gathered in a List of the element type, so the array size is
                // known and a List can be handed to a collection constructor.
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (object x in (IEnumerable)value)
                    list.Add(ConvertTo(x, item));
                if (to.IsArray)
                {
                    Array arr = Array.CreateInstance(item, list.Count);
                    list.CopyTo(arr, 0);
                    return arr;
                }
                // An interface target such as IList<T> or IEnumerable<T> receives the List itself.
                // A concrete type must have a constructor that accepts that List.
                return to.IsInterface ? list : Activator.CreateInstance(to, list);
            }

            // The target type needs a public parameterless constructor.
            object result = Activator.CreateInstance(to);
            foreach (var tp in to.GetProperties())
            {
                if (!tp.CanWrite || tp.GetIndexParameters().Length > 0)
                    continue;
                // Names are matched case-sensitively; a target property with no readable,
                // non-indexed source property keeps its constructed value.
                var sp = from.GetProperty(tp.Name);
                if (sp != null && sp.CanRead && sp.GetIndexParameters().Length == 0)
                    tp.SetValue(result, ConvertTo(sp.GetValue(value, null), tp.PropertyType), null);
            }
            return result;
        }
    }
}
