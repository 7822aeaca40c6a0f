/*
 * Enumerations naming the comparison chosen for each kind of query condition, with [Description]
 * texts for display. The file also holds the relative date periods and a text alignment type.
 */
using System.ComponentModel;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 数值比较符(0 为无效，节点以 Compare &gt; 0 判断是否启用)
    /// </summary>
    public enum ValueCompare
    {
        /// <summary>
        /// Every *Compare enum puts Invalid at 0, so an unset field of any of them is Invalid.
        /// </summary>
        [Description("无效值")] Invalid = 0,
        [Description("等于")] Equal,
        [Description("不等于")] UnEqual,
        /// <summary>区间(下限与上限)</summary>
        [Description("期间于")] Contains,
        /// <summary>大于(等于)下限</summary>
        [Description("开始于")] StartsWith,
        /// <summary>小于(等于)上限</summary>
        [Description("结束于")] EndsWith
    }

    public enum BooleanCompare
    {
        [Description("无效值")] Invalid = 0,
        [Description("是")] IsTrue,
        [Description("不是")] IsFalse
    }

    public enum GuidCompare
    {
        [Description("无效值")] Invalid = 0,
        /// <summary>
        /// Disable shares the value 0 with Invalid, so the two names stand for the same value and
        /// compare equal.
        /// </summary>
        Disable = 0,
        [Description("等于")] Equal,
        [Description("不等于")] UnEqual
    }

    public enum StringCompare
    {
        [Description("无效值")] Invalid = 0,
        [Description("等于")] Equal,
        [Description("不等于")] UnEqual,
        [Description("包含")] Contains,
        [Description("开始于")] StartsWith,
        [Description("结束于")] EndsWith
    }

    public enum DateCompare
    {
        [Description("无效值")] Invalid = 0,
        /// <summary>
        /// These numbers do not line up with the other comparison enums. Here Equal is 2 and
        /// Contains is 6, against 1 and 3 in ValueCompare and StringCompare.
        /// </summary>
        [Description("相对时间")] CompareByNow,
        [Description("等于")] Equal,
        [Description("不等于")] UnEqual,
        [Description("开始于")] StartsWith,
        [Description("结束于")] EndsWith,
        [Description("期间于")] Contains
    }

    /// <summary>
    /// 相对今天的时间段，值即 WhereCtlDate 下拉框的序号
    /// </summary>
    public enum DateCompareByNow
    {
        /// <summary>
        /// Values run from 0 to 10 in the order listed, so reordering members changes which
        /// dropdown row maps to which period.
        /// </summary>
        [Description("今天")] Today = 0,
        [Description("昨天")] Yesterday,
        [Description("本周")] ThisWeek,
        [Description("上一周")] LastWeek,
        [Description("本月")] ThisMonth,
        [Description("上一月")] LastMonth,
        [Description("本年")] ThisYear,
        [Description("上一年")] LastYear,
        [Description("一周以来")] ForAWeek,
        [Description("一月以来")] ForAMonth,
        [Description("一年以来")] ForAYear
    }

    /// <summary>
    /// 与 System.Drawing.ContentAlignment 取值相同，可互相强制转换
    /// </summary>
    public enum WhereContentAlignment
    {
        /// <summary>
        /// Each row uses its own group of bits: top is 1, 2, 4; middle is the same shifted by 4
        /// (16, 32, 64); bottom is shifted by 8 (256, 512, 1024).
        /// </summary>
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,
        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,
        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024
    }
}
