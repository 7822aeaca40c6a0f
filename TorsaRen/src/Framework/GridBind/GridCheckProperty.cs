/*
 * Defines two internal string constants that name properties, readable anywhere in the assembly.
 */
namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// Static and stateless, so the constants are read without creating an instance.
    /// </summary>
    internal static class GridCheckProperty
    {
        #region 常量定义

        //用于汇总选择项目的属性
        internal const string CheckedPropertyName = "ItemIsChecked";
        //用于显示对象的值属性
        internal const string ValuePropertyName = "SourceValue";

        #endregion
    }
}
