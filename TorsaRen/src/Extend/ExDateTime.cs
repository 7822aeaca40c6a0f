/*
 * Date helpers that return the first or last day of a value's week, month or year, each as a
 * midnight date. The class also holds two display format strings.
 */
using System;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 日期时间格式与区间起止日(只取日期部分，周从星期一开始)
    /// </summary>
    public static class ExDateTime
    {
        public const string FormatStr_DateTime = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 到分钟
        /// </summary>
        public const string FormatStr_DateTimeML = "yyyy-MM-dd HH:mm";

        public static DateTime getFirstDateOfWeek(this DateTime value)
        {
            // Turns Sunday=0 to Saturday=6 into days since Monday. Sunday gives (0 + 6) % 7 = 6
            // and Wednesday gives (3 + 6) % 7 = 2, so a Wednesday goes back two days.
            return value.Date.AddDays(-(((int)value.DayOfWeek + 6) % 7));
        }

        public static DateTime getLastDateOfWeek(this DateTime value)
        {
            return value.getFirstDateOfWeek().AddDays(6);
        }

        public static DateTime getFirstDateOfMonth(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, 1);
        }

        public static DateTime getLastDateOfMonth(this DateTime value)
        {
            // Taking the first day of the next month and going back one day handles every month
            // length, so a leap-year February ends on the 29th.
            return value.getFirstDateOfMonth().AddMonths(1).AddDays(-1);
        }

        public static DateTime getFirstDateOfYear(this DateTime value)
        {
            return new DateTime(value.Year, 1, 1);
        }

        public static DateTime getLastDateOfYear(this DateTime value)
        {
            return new DateTime(value.Year, 12, 31);
        }
    }
}
