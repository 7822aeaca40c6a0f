using System;
using System.CodeDom;
using System.Collections.Generic;
using Microsoft.CSharp;

namespace TorsaRen.Extend
{
    public static class Ex
    {
        /// <summary>
        /// null 与 DBNull 得空串，其它取 ToString()
        /// </summary>
        public static string ToStr(this object value)
        {
            return value == null || value is DBNull ? "" : value.ToString();
        }

        /// <summary>
        /// 相等得 0，否则按 T 的默认比较器比较
        /// </summary>
        public static int CompareValue<T>(T x, T y)
        {
            return EqualityComparer<T>.Default.Equals(x, y) ? 0 : Comparer<T>.Default.Compare(x, y);
        }

        /// <summary>
        /// 把 source 的各项追加到 target 末尾
        /// </summary>
        public static void Append<T>(this IList<T> source, IList<T> target)
        {
            foreach (T item in source) target.Add(item);
        }

        /// <summary>
        /// C# 写法的类型名：int、string、byte[]；System 命名空间的其它类型只写短名，如 DateTime
        /// </summary>
        public static string GetTypeName(this Type type)
        {
            string name = new CSharpCodeProvider().GetTypeOutput(new CodeTypeReference(type));
            return type.Namespace == "System" && name.StartsWith("System.") ? type.Name : name;
        }
    }
}
