/*
 * Holds a shared, reassignable format string for date-time Excel cells.
 */
using TorsaRen.Extend;

namespace TorsaRen.Excel
{
    public static class ExcelCommon
    {
        /// <summary>
        /// 时间类型的单元格格式，到分钟。
        /// </summary>
        public static string DateTimeStyle = ExDateTime.FormatStr_DateTimeML;
    }
}
