/*
 * Reads Excel workbooks through OLE DB, using either the ACE 12.0 provider or the Jet 4.0
 * provider, and returns either the workbook's table list or one sheet's rows as a DataTable. Each
 * public method formats the file path into its provider's connection-string template and opens the
 * workbook. It wraps the outcome in a KeyText: the value on success, or null plus the exception
 * message when a step inside its try blocks fails. Sheet listing reads the OLE DB Tables schema
 * and maps its rows onto ExcelSheetInfo through ORConvertImpl. Data loading runs SELECT * against
 * a bracketed sheet name that SafeSheetName has stripped of right brackets.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using TorsaRen.Framework.ORM;

#endregion


namespace TorsaRen.Extend.DB
{
    #region ExcelSheetInfo

    /// <summary>
    /// Excel中的Sheets概要信息
    /// </summary>
    public class ExcelSheetInfo {
        /// <summary>
        /// EXCEL文件全路径
        /// </summary>
        public string TABLE_CATALOG { get; set; }
        /// <summary>
        /// 一般就是 NULL
        /// </summary>
        public string TABLE_SCHEMA { get; set; }
        /// <summary>
        /// Sheet名
        /// </summary>
        public string TABLE_NAME { get; set; }
        /// <summary>
        /// 一般就是 TABLE
        /// </summary>
        public string TABLE_TYPE { get; set; }
        /// <summary>
        /// 一般就是 NULL
        /// </summary>
        public string TABLE_GUID { get; set; }
        /// <summary>
        /// 一般就是 NULL
        /// </summary>
        public string DESCRIPTION { get; set; }
        /// <summary>
        /// 一般等于 1 ，只有当Table_Type为VIEW、GLOBAL TEMPORARY或LOCAL TEMPORARY时为2
        /// </summary>
        public string TABLE_PROPID { get; set; }
        /// <summary>
        /// 错误值
        /// </summary>
        public DateTime DATE_CREATED { get; set; }
        /// <summary>
        /// 错误值
        /// </summary>
        public DateTime DATE_MODIFIED { get; set; }
    }
    #endregion

    /// <summary>
    /// Excel数据访问增强真实类，主要方法列表如下：
    /// 
    ///     使用Ace（适用于office2007或office12以上）：
    ///         ListExcelSheets_Ace -- 通过Microsoft.Ace.Oledb.12.0 OLE DB 提供程序来获取Excel文件的Sheets
    ///         LoadExcelData_Ace （适用于office2007或office12以上）-- 通过Microsoft.Ace.Oledb.12.0 OLE DB 提供程序来获取Excel文件的数据
    ///         
    ///         
    ///     使用Jet（适用于office2003或office2007以下）：
    ///         ListExcelSheets_Jet -- 通过Microsoft.Jet.Oledb.4.0 OLE DB 提供程序来获取Excel文件的Sheets
    ///         LoadExcelData_Jet -- 通过Microsoft.Jet.Oledb.4.0 OLE DB 提供程序来获取Excel文件的数据
    ///         
    /// 注意：
    ///     Ace模式方式需要在本机上安装了AccessDatabaseEngine_X64.exe；
    ///     Jet方式需要在本机上安装了微软的Office2007套件
    /// </summary>
    public static class ExcelAccess_MicrosoftOledb
    {
        #region Const Setting

        /// <summary>
        /// Excel中"公式->名称管理器"中的Sheet名过滤公式，
        /// 条件记录项通常是："FilterDatabase" = '表格' 
        /// </summary>
        public const string FilterDatabaseName = "FilterDatabase";

        /// <summary>
        /// Microsoft.Jet.Oledb数据驱动中记录Sheet名的列名
        /// </summary>
        public const string SheetsTableColumnName_Ace = "Table_Name";

        /// <summary>
        /// Jet OLEDB模式下的数据源连接串模板
        /// </summary>
        private const string MicrosoftOledbConnStr_Jet =
            @"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Excel 8.0;data source=""{0}""";

        /// <summary>
        /// Ace OLEDB模式下的数据源链接串模板
        /// </summary>
        private const string MicrosoftOledbConnStr_Ace =
            @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""{0}"";Extended Properties=""Excel 12.0;""";

        #endregion

        #region Microsoft 2007提供的 Microsoft.Ace.Oledb.12.0 提供程序

        /// <summary>
        /// 获取Excel文件的Sheets, 通过使用Microsoft 2007提供的 Microsoft.Ace.Oledb.12.0 提供程序
        /// </summary>
        /// <param name="xlsFileName"></param>
        /// <returns>Sheets</returns>
        public static KeyText<IList<ExcelSheetInfo>> ListExcelSheets_Ace(string xlsFileName)
        {
            // The connection is created before any try block, so a failure here reaches the caller
            // as an exception rather than a KeyText. The path is inserted between the template's
            // double quotes.
            var conn = new OleDbConnection(String.Format(MicrosoftOledbConnStr_Ace, xlsFileName));
            try
            {
                // If Open fails, for example because the file or the provider is missing, the
                // outer catch handles it and the inner finally is never entered.
                conn.Open();
                try
                {
                    // Passing null restrictions returns every table the provider reports for the
                    // workbook. No filtering is applied here, so callers see all of these entries.
                    var sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    var orConvert = new ORConvertImpl<ExcelSheetInfo>();
                    // The schema DataTable's rows become ExcelSheetInfo objects, one per reported
                    // table.
                    var shts = orConvert.ToEntityList(sheets);
                    return new KeyText<IList<ExcelSheetInfo>>(shts);
                }
                catch (Exception ex)
                {
                    // A failure while reading the schema or mapping it returns a null value with
                    // the message, and the finally below still closes the connection.
                    return new KeyText<IList<ExcelSheetInfo>>(null, ex.Message);
                }
                finally
                {
                    // This runs after the return value has been computed, on both the success and
                    // the failure path, so the file handle is released either way.
                    conn.Close();
                }
            }
            catch (Exception ex2)
            {
                // This catches failures from Open only. Failures after Open are already handled by
                // the inner catch.
                return new KeyText<IList<ExcelSheetInfo>>(null, ex2.Message);
            }

        }

        /// <summary>
        /// 加载Excel文件数据，通过使用Microsoft 2007提供的 Microsoft.Ace.Oledb.12.0 提供程序
        /// </summary>
        /// <param name="xlsFileName">EXCEL文件名--完整路径名</param>
        /// <param name="sheetName">Sheets名</param>
        /// <returns></returns>
        public static KeyText<DataTable> LoadExcelData_Ace(string xlsFileName, string sheetName)
        {
            var conn = new OleDbConnection(String.Format(MicrosoftOledbConnStr_Ace, xlsFileName));
            try
            {
                conn.Open();
                try
                {
                    // The name must match the provider's table name, typically the sheet name with
                    // a trailing "$" as reported by ListExcelSheets_Ace. A null sheetName yields
                    // "SELECT * FROM []", which fails in Fill and is returned through the catch.
                    var excl = "SELECT * FROM [" + SafeSheetName(sheetName) + "]";
                    var oda = new OleDbCommand(excl, conn);

                    var da = new OleDbDataAdapter(oda);
                    var dt = new DataTable();
                    // Fill on an already open connection leaves it open, which is why the finally
                    // closes it. The template sets no HDR option, so the provider's default treats
                    // the first row as column names.
                    da.Fill(dt);
                    return new KeyText<DataTable>(dt);
                }
                catch (Exception ex)
                {
                    // The null DataTable plus the message tells the caller that the query or Fill
                    // failed, while the connection is still closed below.
                    return new KeyText<DataTable>(null, ex.Message);
                }
                finally
                {
                    conn.Close();
                }
            }
            catch (Exception ex2)
            {
                return new KeyText<DataTable>(null, ex2.Message);
            }

        }

        #endregion

        #region 微软Office2003提供的 Microsoft.Jet.Oledb.4.0 OLE DB 提供程序


        /// <summary>
        /// 获取Excel文件的Sheets, 通过使用Microsoft.Jet.Oledb.4.0 OLE DB 提供程序
        /// </summary>
        /// <param name="xlsFileName"></param>
        /// <returns>Sheets</returns>
        public static KeyText<IList<ExcelSheetInfo>> ListExcelSheets_Jet(string xlsFileName)
        {
            // The Jet template uses "Excel 8.0", the older binary workbook format, and is
            // otherwise used the same way as the ACE variant.
            var conn = new OleDbConnection(String.Format(MicrosoftOledbConnStr_Jet, xlsFileName));
            try
            {
                conn.Open();
                try
                {
                    var sheets = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    var orConvert = new ORConvertImpl<ExcelSheetInfo>();
                    var shts = orConvert.ToEntityList(sheets);
                    return new KeyText<IList<ExcelSheetInfo>>(shts);
                }
                catch(Exception ex)
                {
                    // The failure contract matches ListExcelSheets_Ace.
                    return new KeyText<IList<ExcelSheetInfo>>(null, ex.Message);
                }
                finally
                {
                    conn.Close();
                }
            }
            catch (Exception ex2)
            {
                return new KeyText<IList<ExcelSheetInfo>>(null, ex2.Message);
            }
        }

        /// <summary>
        /// 加载Excel文件数据，通过使用Microsoft.Jet.Oledb.4.0 OLE DB 提供程序
        /// </summary>
        /// <param name="xlsFileName">EXCEL文件名--完整路径名</param>
        /// <param name="sheetName">Sheets名</param>
        /// <returns></returns>
        public static KeyText<DataTable> LoadExcelData_Jet(string xlsFileName, string sheetName)
        {
            // The query is built before the try block, but SafeSheetName cannot throw, so every
            // failure below still becomes a KeyText.
            var excl = "SELECT * FROM [" + SafeSheetName(sheetName) + "]";
            try
            {
                // This adapter receives a connection string instead of a connection, so it creates
                // its own connection. Fill opens that connection and closes it again, which is why
                // this method needs no explicit Close.
                var da = new OleDbDataAdapter(excl, String.Format(MicrosoftOledbConnStr_Jet, xlsFileName));
                var ds = new DataSet();
                da.Fill(ds);
                // Fill puts the single SELECT result into the DataSet's first table.
                return new KeyText<DataTable>(ds.Tables[0]);
            }
            catch (Exception ex)
            {
                return new KeyText<DataTable>(null, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// 去掉Sheet名中的右方括号，防止其跳出方括号拼入SQL（Excel的Sheet名本身不允许包含方括号）
        /// </summary>
        /// <param name="sheetName">Sheets名</param>
        /// <returns></returns>
        private static string SafeSheetName(string sheetName)
        {
            // Null passes through unchanged. Only ']' is removed and '[' is kept, so "A]B$"
            // becomes "AB$" and cannot end the bracketed identifier early.
            return sheetName == null ? null : sheetName.Replace("]", "");
        }
    }
}
