using System.Reflection.Emit;

using TorsaRen.Extend;

namespace TorsaRen.Develop.DynamicProxy
{
    /// <summary>
    /// 指示方法拦截信息
    /// </summary>
    public interface TInterface
    {
        /// <summary>
        /// 指示属性信息
        /// </summary>
        string A
        {
            // The signatures match ClassA's A and B, which the test relies on when creating a
            // TInterface from a ClassA.
            get;
        }

        /// <summary>
        /// 指示方法信息
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        string B(object a, object b, object c, object d, object e);
    }
}
