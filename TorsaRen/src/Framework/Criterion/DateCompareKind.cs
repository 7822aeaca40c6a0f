using System.ComponentModel;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 说明：日期比较运算符
    /// </summary>
    public enum DateCompareKind
    {
        /// <summary>
        /// 绝对日期
        /// </summary>
        [Description("绝对时间")]
        Absolute = 0,
        /// <summary>
        ///  今天
        /// </summary>
        [Description("今天")]
        Today = 1,
        /// <summary>
        /// 昨天
        /// </summary>
        [Description("昨天")]
        Yesterday = 2,
        /// <summary>
        /// 本周
        /// </summary>
        [Description("本周")]
        ThisWeek = 3,
        /// <summary>
        /// 上周
        /// </summary>
        [Description("上周")]
        LastWeek = 4,
        /// <summary>
        /// 本月
        /// </summary>
        [Description("本月")]
        ThisMonth = 5,
        /// <summary>
        /// 上月
        /// </summary>
        [Description("上月")]
        LastMonth = 6,
        /// <summary>
        /// 本年
        /// </summary>
        [Description("本年")]
        ThisYear = 7,
        /// <summary>
        /// 上年
        /// </summary>
        [Description("上年")]
        LastYear = 8,
        /// <summary>
        /// 一周以来
        /// </summary>
        [Description("一周以来")]
        ForAWeek = 9,
        /// <summary>
        /// 一月以来
        /// </summary>
        [Description("一月以来")]
        ForAMonth = 10,
        /// <summary>
        /// 一年以来
        /// </summary>
        [Description("一年以来")]
        ForAYear = 11
    }
}
