using System.ComponentModel;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 说明：比较链接符
    /// </summary>
    public enum CodeCompare_Tree
    {
        /// <summary>
        /// 错误
        /// </summary>
        [Description("无效值")]
        Invalid = 0,
        /// <summary>
        /// Same value as Invalid.
        /// </summary>
        Disabled = Invalid,
        /// <summary>
        /// 等于
        /// </summary>
        [Description("等于")]
        Equal = 1,
        /// <summary>
        /// 包含于
        /// </summary>
        [Description("包含于")]
        Include = 2,
        /// <summary>
        /// 不包含于
        /// </summary>
        [Description("不包含于")]
        UnInclude = 3
    }
    /// <summary>
    /// 说明：比较运算符
    /// </summary>
    public enum CodeCompare_Value
    {
        /// <summary>
        /// 错误
        /// </summary>
        [Description("无效值")]
        Invalid = 0,
        /// <summary>
        /// 等于
        /// </summary>
        [Description("等于")]
        Equal = 1,
        /// <summary>
        /// 不等于
        /// </summary>
        [Description("不等于")]
        UnEqual = 2
    }
}
