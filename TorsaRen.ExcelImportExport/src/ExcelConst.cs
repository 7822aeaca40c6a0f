/*
 * Holds shared Excel settings and two helpers: one strips characters that sheet names reject and
 * caps their length, the other picks the workbook format from a file extension.
 */
using System;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    public class ExcelConst
    {
        internal const int MaximumSheetNameLength = 25;

        /// <summary>
        /// 时间类型转换，到分钟。
        /// </summary>
        public static string DateTimeStyle = ExDateTime.FormatStr_DateTimeML;

        /// <summary>
        /// 剔除Sheet不支持的特殊符号
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        public static string EscapeSheetName(string sheetName)
        {
            // A slash becomes '-', a backslash a space, and ? * [ ] : are dropped, so "A/B:C?"
            // becomes "A-BC"; text past 25 characters is then cut.
            string ret = sheetName.Replace("/", "-").Replace("\\", " ").Replace("?", string.Empty).Replace("*", string.Empty).Replace("[", string.Empty).Replace("]", string.Empty).Replace(":", string.Empty);
            if (ret.Length > MaximumSheetNameLength)
                ret = ret.Substring(0, MaximumSheetNameLength);

            return ret;
        }

        /// <summary>
        /// 通过文件后缀名判断Excel版本
        /// </summary>
        public static ExcelVersion GetExcelVersionByFileName(string fileName)
        {
            string tempFileName = fileName.ToLower();
            // Case-insensitive, so "Data.XLSX" gives XSSF; every other name, including ".xlsm" or
            // one without an extension, gives HSSF.
            return tempFileName.EndsWith(".xlsx") ? ExcelVersion.XSSF : ExcelVersion.HSSF;
        }
    }
}
