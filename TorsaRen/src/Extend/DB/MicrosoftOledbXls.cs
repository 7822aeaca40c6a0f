/*
 * Reads Excel workbooks through OLE DB, with a Jet (Excel 8.0) and an ACE (Excel 12.0) variant of
 * each operation that differ in the connection string built from the file path. Every method
 * reports through a KeyText: on success it carries just the value, and on any caught exception it
 * carries null plus the exception message, so callers inspect the result instead of catching.
 * Sheet listing reads the provider's Tables schema and maps its rows to OledbXlsSheetInfo through
 * ORConvertImpl. Data loading runs SELECT * against the bracketed sheet name and returns the
 * filled DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using TorsaRen.Framework.ORM;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// Microsoft OLE DB 访问Xls文件的辅助工具
    /// </summary>
    public static class MicrosoftOledbXls
    {
        public const string FilterDatabaseName = "FilterDatabase";
        /// <summary>
        /// Matches the TABLE_NAME column of the OLE DB Tables schema rowset that
        /// GetOleDbSchemaTable returns.
        /// </summary>
        public const string SheetsTableColumnName_Ace = "Table_Name";

        /// <summary>
        /// The file path goes into {0} inside double quotes, so a path containing spaces or
        /// semicolons stays one connection-string value.
        /// </summary>
        private const string MicrosoftOledbConnStr_Jet = "Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Excel 8.0;data source=\"{0}\"";
        private const string MicrosoftOledbConnStr_Ace = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{0}\";Extended Properties=\"Excel 12.0;\"";

        /// <summary>
        /// 获取 Xls Sheet
        /// </summary>
        public static KeyText<IList<OledbXlsSheetInfo>> ListExcelSheets_Ace(string xlsFileName)
        {
            OleDbConnection myConnection = new OleDbConnection(string.Format(MicrosoftOledbConnStr_Ace, xlsFileName));
            // The outer try catches failures of Open, such as a missing file or an absent
            // provider. The inner finally closes the connection only once Open has succeeded.
            try
            {
                myConnection.Open();
                try
                {
                    // Null restrictions return every table row the provider reports, without
                    // filtering, so the list can hold more entries than the visible worksheets.
                    DataTable dtSheet = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    ORConvertImpl<OledbXlsSheetInfo> objOrmConvert = new ORConvertImpl<OledbXlsSheetInfo>();
                    // Each schema row becomes one OledbXlsSheetInfo, with columns mapped to
                    // properties by ORConvertImpl.
                    IList<OledbXlsSheetInfo> sheetList = objOrmConvert.ToEntityList(dtSheet);

                    return new KeyText<IList<OledbXlsSheetInfo>>(sheetList);
                }
                catch (Exception e)
                {
                    // Covers failures of the schema read or the mapping; the finally still closes
                    // the open connection.
                    return new KeyText<IList<OledbXlsSheetInfo>>(null, e.Message);
                }
                finally
                {
                    myConnection.Close();
                }
            }
            catch (Exception e)
            {
                return new KeyText<IList<OledbXlsSheetInfo>>(null, e.Message);
            }
        }

        /// <summary>
        /// 获取 Xls Sheet
        /// </summary>
        public static KeyText<IList<OledbXlsSheetInfo>> ListExcelSheets_Jet(string xlsFileName)
        {
            // Same flow as ListExcelSheets_Ace, but it uses the Jet provider, which opens the
            // older Excel 8.0 format.
            OleDbConnection myConnection = new OleDbConnection(string.Format(MicrosoftOledbConnStr_Jet, xlsFileName));
            try
            {
                myConnection.Open();
                try
                {
                    DataTable dtSheet = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    ORConvertImpl<OledbXlsSheetInfo> objOrmConvert = new ORConvertImpl<OledbXlsSheetInfo>();
                    IList<OledbXlsSheetInfo> sheetList = objOrmConvert.ToEntityList(dtSheet);

                    return new KeyText<IList<OledbXlsSheetInfo>>(sheetList);
                }
                catch (Exception e)
                {
                    return new KeyText<IList<OledbXlsSheetInfo>>(null, e.Message);
                }
                finally
                {
                    myConnection.Close();
                }
            }
            catch (Exception e)
            {
                return new KeyText<IList<OledbXlsSheetInfo>>(null, e.Message);
            }
        }

        /// <summary>
        /// 装载Excel表中的数据
        /// </summary>
        /// <param name="xlsFileName">EXCEL文件名[带路径]</param>
        /// <param name="sheetName">EXCEL分页工作表名字</param>
        /// <returns>DataTable</returns>
        public static KeyText<DataTable> LoadExcelData_Ace(string xlsFileName, string sheetName)
        {
            OleDbConnection myConnection = new OleDbConnection(string.Format(MicrosoftOledbConnStr_Ace, xlsFileName));
            try
            {
                myConnection.Open();
                try
                {
                    // The sheet name is placed in square brackets as given, so it must be the
                    // table name exactly as the provider lists it.
                    string strExcel = "SELECT * FROM [" + sheetName + "]";

                    OleDbCommand myCommand = new OleDbCommand(strExcel, myConnection);
                    OleDbDataAdapter myAdapter = new OleDbDataAdapter(myCommand);

                    DataTable dt = new DataTable();

                    // The adapter leaves an already open connection open after Fill, which is why
                    // the finally below must close it.
                    myAdapter.Fill(dt);

                    return new KeyText<DataTable>(dt);
                }
                catch (Exception e)
                {
                    return new KeyText<DataTable>(null, e.Message);
                }
                finally
                {
                    myConnection.Close();
                }
            }
            catch (Exception e)
            {
                return new KeyText<DataTable>(null, e.Message);
            }
        }

        /// <summary>
        /// 装载Excel表中的数据
        /// </summary>
        /// <param name="xlsFileName">EXCEL文件名[带路径]</param>
        /// <param name="sheetName">EXCEL分页工作表名字</param>
        /// <returns>DataTable</returns>
        public static KeyText<DataTable> LoadExcelData_Jet(string xlsFileName, string sheetName)
        {
            // The query text is built before the try because string concatenation here does not
            // throw.
            string strExcel = "SELECT * FROM [" + sheetName + "]";
            try
            {
                // Given a connection string instead of a connection, the adapter opens and closes
                // its own connection inside Fill, so this variant needs no explicit Close.
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strExcel, string.Format(MicrosoftOledbConnStr_Jet, xlsFileName));
                DataSet objDataSet = new DataSet();
                myCommand.Fill(objDataSet);

                // Filling an empty DataSet with one SELECT creates a single table, so index 0 is
                // the sheet's data.
                return new KeyText<DataTable>(objDataSet.Tables[0]);
            }
            catch (Exception e)
            {
                return new KeyText<DataTable>(null, e.Message);
            }
        }

    }
}
