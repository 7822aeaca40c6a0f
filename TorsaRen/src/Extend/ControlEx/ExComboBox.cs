/*
 * Extension helpers for the untyped item list of a WinForms ComboBox, walking the items in index
 * order to find the first match, find its position, or copy them into a typed list. The key lookup
 * is a plain static method rather than an extension method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    public static class ExComboBox
    {
        /// <summary>
        /// Elements: ComboBox.ObjectCollection
        /// </summary>
        public static object ComboBoxItemsFirstOrDefault(this ComboBox.ObjectCollection source, Func<object,bool> predicate)
        {
            // The first match wins, so later duplicates are never reached; an empty collection or
            // no match yields null.
            foreach (var item in source)
                if (predicate(item))
                    return item;
            return null;
        }

        /// <summary>
        /// Elements: ComboBox.ObjectCollection
        /// </summary>
        public static int ComboBoxItemsIndexOf(this ComboBox.ObjectCollection source, Func<object, bool> predicate)
        {
            for (int i = 0; i < source.Count; i++)
                if (predicate(source[i]))
                    return i;
            // -1 means no item matched, the same convention as IList.IndexOf.
            return -1;
        }

        /// <summary>
        /// Elements: ComboBox.ObjectCollection
        /// </summary>
        public static IList<T> ComboBoxItemsToList<T>(this ComboBox.ObjectCollection collection)
        {
            var convert = new List<T>();
            // The typed foreach casts every item, so the first item that is not a T throws
            // InvalidCastException instead of being skipped.
            foreach (T item in collection)
                convert.Add(item);
            return convert;
        }

        public static int ComboBoxItemsIndexOfKeyText<T>(ComboBox.ObjectCollection items, T value)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i] is KeyText<T>)
                {
                    T item = (items[i] as KeyText<T>).Key;

                    if (Ex.CompareValue(item, value) == 0)
                        return i;
                }
            return -1;
        }


    }
}
