/*
 * Turns enum values into display text. GetDescription reads the [Description] on the value's
 * field, and ListDescription pairs every value of an enum type with that text as KeyText items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TorsaRen.Extend
{
    public static class ExEnum
    {
        /// <summary>
        /// 枚举值上 [Description] 的文字，没有时为值的名字
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // A flags combination or an undefined number has no field with that name, since
            // ToString gives "A, B" or "7". So field is null and the plain ToString text is
            // returned.
            var field = value.GetType().GetField(value.ToString());
            var att = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return att == null ? value.ToString() : att.Description;
        }

        /// <summary>
        /// 按值的顺序列出各值及其说明
        /// </summary>
        public static IList<KeyText<T>> ListDescription<T>() where T : struct
        {
            var list = new List<KeyText<T>>();
            // If T is a struct but not an enum, Enum.GetValues throws ArgumentException.
            foreach (T value in Enum.GetValues(typeof(T)))
                list.Add(new KeyText<T>(value, GetDescription((Enum)(object)value)));
            return list;
        }
    }
}
