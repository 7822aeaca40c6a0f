/*
 * Both methods forward their arguments unchanged to ExcelDataMap_OleDb and return its result, so
 * reading goes through that class.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Aspose.Cells;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    internal class ExcelDataMap_Aspose
    {
        public static DataTable ExcelToDataTable(string fileName, string sheetName)
        {
            // The table comes straight from the OleDb reader for the named sheet, with nothing
            // added here.
            DataTable dataTable = ExcelDataMap_OleDb.ExcelToDataTable(fileName, sheetName);
            return dataTable;
        }

        public static KeyText<IList<IList>> ImportData(string fileName, IExcelColumnMng excelColumnMng, IList<System.Type> temples)
        {
            // The column manager and type list reach the OleDb import as given.
            KeyText<IList<IList>> list = ExcelDataMap_OleDb.ImportData(fileName, excelColumnMng, temples);
            
            return list;
            
        }
    }
}
