/*
 * Pairs a public property with the Excel column metadata resolved for it; ExcelColumnMngImpl
 * builds these and ExcelDataMap reads them.
 */
using System.Reflection;

namespace TorsaRen.ExcelImportExport
{
    public struct ExcelColumnAndPropertyMap
    {
        /// <summary>
        /// 属性
        /// </summary>
        public PropertyInfo PropertyInfo;

        /// <summary>
        /// 列的属性
        /// </summary>
        public ExcelColumnAttribute ColumnInfo;
    }
}
