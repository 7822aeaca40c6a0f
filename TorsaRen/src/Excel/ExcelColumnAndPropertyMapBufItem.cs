/*
 * Pairs a worksheet name with its list of column-to-property maps, with no logic of its own.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Collections.Concurrent;
using TorsaRen.Framework.Log;

namespace TorsaRen.Excel
{
    /// <summary>
    /// Both properties start null until set, and nothing here ties the list to the sheet.
    /// </summary>
    class ExcelColumnAndPropertyMapBufItem
    {
        /// <summary>
        /// エクセルのシート名
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// ColumnMap。
        /// 配列は有限なのでIListインターフェイスにする。
        /// </summary>
        public IList<ExcelColumnAndPropertyMap> ExcelColumnAndPropertyMapList { get; set; }
    }
}
