using System;

namespace TorsaRen.Framework
{
    using System.Reflection;
    using System;

    /// <summary>
    /// 封装了几个常用的自定义属性的获取方法
    /// 其他的自定义属性如果需要获取，请自行开发工具类，以下类只供参考
    /// </summary>
    public static class CustomAttributeHelper
    {
        /// <summary>
        /// 获取成员上的 一个自定义属性（单个）.如果不存在这样的特性，则返回 null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <param name="inherit"></param>
        /// <returns></returns>
        public static T GetCustomAttribute<T>(MemberInfo element, bool inherit) where T : Attribute
        {
            var attrs = element.GetCustomAttributes(typeof(T), inherit);
            // When several attributes of type T exist, the first one returned by reflection is
            // used; none gives null.
            return (attrs != null && attrs.Length >= 1) ? attrs[0] as T : (default(T));
        }
    }
}
