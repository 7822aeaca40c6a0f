/*
 * Reads workbook sheets through OLE DB into DataTables and turns them into typed lists. ImportData
 * resolves each type's sheet name, loads that sheet with ExcelToDataTable and passes the table to
 * ExcelDataMap.ImportData_Sheet. It returns one list per type, in the order the types are given,
 * together with a single combined message about missing columns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    public static class ExcelDataMap_OleDb
    {
        public static DataTable ExcelToDataTable(string fileName, string sheetName)
        {
            string connectionString;
            // .xlsx files use the ACE 12.0 provider and all others the Jet 4.0 provider; HDR=Yes
            // makes the first sheet row the column names, which ImportData_Sheet matches against
            // column titles.
            if (ExcelConst.GetExcelVersionByFileName(fileName) == ExcelVersion.XSSF)
            {
                connectionString = "Provider=Microsoft.ACE.OLEDB.12.0; "
                                + "Persist Security Info=False;"
                                + "Data Source=" + fileName + "; "
                                + @"Extended Properties='Excel 12.0;HDR=Yes;IMEX=2'";
            }
            else
            {
                connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
                            + "Data Source=" + fileName + ";"
                            + @"Extended Properties='Excel 8.0;HDR=YES;IMEX=1';";
            }
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();

                using (OleDbDataAdapter oleadp = new OleDbDataAdapter())
                {
                    // Trims the name, doubles any ']' so it stays inside the brackets, and appends
                    // '$' to address the worksheet: " Sales]1 " becomes [Sales]]1$].
                    using (oleadp.SelectCommand = new OleDbCommand("Select * From [" + sheetName.Trim().Replace("]", "]]") + "$] ", conn))
                    {
                        DataSet ds = new DataSet();
                        oleadp.Fill(ds, sheetName);
                        // The DataSet is new, so the filled table is its first one; Fill has
                        // already loaded the rows, so the table stays usable after the connection
                        // is disposed.
                        return ds.Tables[0];
                    }
                }
            }
        }

        public static KeyText<IList<IList>> ImportData(string fileName, IExcelColumnMng excelColumnMng, IList<Type> temples)
        {
            List<IList> result = new List<IList>();
            string strReturn = "";
            foreach (var type in temples)
            {
                ExcelSheetAttribute excelSheetAttribute = (ExcelSheetAttribute)Attribute.GetCustomAttribute(type, typeof(ExcelSheetAttribute));
                // Resolved the same way as in ExcelColumnMngImpl, so the type name is used when
                // the attribute is absent or names no sheet.
                string sheetName = excelSheetAttribute == null || string.IsNullOrEmpty(excelSheetAttribute.Name) ? type.Name : excelSheetAttribute.Name;

                var table = ExcelToDataTable(fileName, sheetName);
                if (table != null)
                {
                    // strReturn is passed by ref, so missing-column notes from every sheet build
                    // up in one message.
                    var listSheet = ExcelDataMap.ImportData_Sheet(table, type, excelColumnMng, ref strReturn);
                    result.Add(listSheet);
                }
            }

            return new KeyText<IList<IList>>(result, strReturn);
        }
    }
}
