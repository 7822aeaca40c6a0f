/*
 * Each of the two static methods passes its arguments unchanged to ExcelDataMap_OleDb and returns
 * that result as is, so reading works as the OleDb path does.
 */
using Aspose.Cells;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TorsaRen.ExcelImportExportImpl_Aspose
{
    class ExcelDataMap_Aspose
    {
        /// <summary>
        /// OleDb 将Excel数据导入到DataTable 中
        /// </summary>
        /// <param name="fileName">文件全路径</param>
        /// <param name="sheetName">sheet Name</param>
        public static DataTable ExcelToDataTable(string fileName, string sheetName)
        {
            // The table, with its columns and rows, is built entirely by the OleDb reader.
            DataTable dt = ExcelImportExport.ExcelDataMap_OleDb.ExcelToDataTable(fileName, sheetName);
            return dt;
        }
        /// <summary>
        /// 将Excel文件的内容导入到实体类
        /// </summary>
        public static KeyText<IList<IList>> ImportData(string fileName, IExcelColumnMng excelColumnMng, IList<Type> temples)
        {
            // The column manager and type list go through without any checks here.
            KeyText<IList<IList>> dt = ExcelImportExport.ExcelDataMap_OleDb.ImportData(fileName, excelColumnMng, temples);
            return dt;
        }
    }

}
