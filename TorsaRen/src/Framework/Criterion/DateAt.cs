using System;
using System.ComponentModel;

using TorsaRen.Extend;
using TorsaRen.Extend.DB;


namespace TorsaRen.Framework.Criterion
{
    #region 时间定位方式

    /// <summary>
    /// 时间位置
    /// </summary>
    public enum DateAt
    {
        /// <summary>
        /// There are no explicit values, so members number from 0 in declaration order, from
        /// Invalid = 0 up to DayOfWeek = 11. Inserting or reordering members changes which member
        /// any stored number maps to. Each Description holds the display label.
        /// </summary>
        [Description("无效值")]
        Invalid,
        /// <summary>
        /// 世纪
        /// </summary>
        [Description("世纪")]
        Century,


        /// <summary>
        /// 年
        /// </summary>
        [Description("年")]
        Year,


        /// <summary>
        /// 月
        /// </summary>
        [Description("月")]
        Month,


        /// <summary>
        /// 日
        /// </summary>
        [Description("日")]
        Day,



        /// <summary>
        /// 小时
        /// </summary>
        [Description("时")]
        Hour,


        /// <summary>
        /// 分
        /// </summary>
        [Description("分")]
        Minute,


        /// <summary>
        /// 秒
        /// </summary>
        [Description("秒")]
        Second,


        /// <summary>
        /// 毫秒
        /// </summary>
        [Description("毫秒")]
        Millisecond,




        /// <summary>
        /// 一年的第几周
        /// </summary>
        [Description("一年的第多少周")]
        WeekOfYear,

        /// <summary>
        /// 一年的第几天
        /// </summary>
        [Description("一年的第多少天")]
        DayOfYear,


        /// <summary>
        /// 一周的第几天
        /// </summary>
        [Description("一周的第几天")]
        DayOfWeek

    }

    #endregion // 时间定位方式
}
