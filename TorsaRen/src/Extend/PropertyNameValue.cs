/*
 * A plain settable row of four values with no logic; Length starts at 0 and the strings at null.
 */
namespace TorsaRen.Extend
{
    /// <summary>
    /// 调试窗(ExDbgPropertyValuesFm)的一行：属性名、类型、长度、值
    /// </summary>
    public class PropertyNameValue
    {
        public string PropertyName { get; set; }

        public string TypeName { get; set; }

        public int Length { get; set; }

        public string Value { get; set; }
    }
}
