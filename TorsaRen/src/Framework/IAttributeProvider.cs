using System;
using System.Reflection;

namespace TorsaRen.Framework
{
    /// <summary>
    /// 特性提供者
    /// </summary>
    public interface IAttributeProvider<T> where T : Attribute
    {
        /// <summary>
        /// 提供
        /// </summary>
        /// <param name="propertyInfo">目标成员</param>
        /// <param name="attribute">当前成员的已存在的特性</param>
        /// <returns>非空，特性提供者成功。</returns>
        T Provide(PropertyInfo propertyInfo, Attribute attribute);
    }
}
