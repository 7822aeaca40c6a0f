using Aspose.Cells;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;
using TorsaRen.Excel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    /// <summary>
    /// Excel访问层，操作所有的Excel底层逻辑
    /// </summary>
    public class ExcelAccess_Aspose : IExcelAccess
    {
        /// <summary>
        /// 获取Excel文档中所有Sheet名称（Excel通常会默认创建3张Sheet1 Sheet2 Sheet3）
        /// </summary>
        /// <param name="xlsFileName">Excel文档绝对路径</param>
        /// <returns></returns>
        public KeyText<IList<ExcelSheetInfo>> TryListExcelSheets(string xlsFileName)
        {
            try
            {
                Workbook wor = new Workbook(xlsFileName);
                List<ExcelSheetInfo> sheetList = new List<ExcelSheetInfo>();
                for (int i = 0; i < wor.Worksheets.Count; i++)
                {
                    Worksheet sheetWord = wor.Worksheets[i];
                    sheetList.Add(new ExcelSheetInfo { TABLE_NAME = sheetWord.Name });
                }
                return new KeyText<IList<ExcelSheetInfo>>(sheetList);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<ExcelSheetInfo>>(null, ex.Message);
            }
        }

        /// <summary>
        /// 通过Excel文本文件装载数据
        /// </summary>
        /// <param name="fileName">Excel文本文件绝对路径</param>
        /// <param name="sheetName">要载入的sheet名（如果为空的话，自动获取第一个sheet的名称）</param>
        /// <returns></returns>
        public KeyText<DataTable> TryLoadExcelData(string fileName, string sheetName)
        {
            return TryLoadExcelData(fileName, null, sheetName);
        }

        /// <summary>
        /// 通过Excel数据流装载数据
        /// </summary>
        /// <param name="stream">Excel文本文件数据流</param>
        /// <param name="sheetName">要载入的sheet名（如果为空的话，自动获取第一个sheet的名称）</param>
        /// <returns></returns>
        public KeyText<DataTable> TryLoadExcelData(Stream stream, string sheetName)
        {
            return TryLoadExcelData(null, stream, sheetName);
        }

        /// <summary>
        /// 读取Excel中某个sheet的数据
        /// </summary>
        /// <param name="xlsFileName">Excel文本文件绝对路径</param>
        /// <param name="stream">Excel文本文件数据流</param>
        /// <param name="sheetName">要载入的sheet名（如果为空的话，自动获取第一个sheet的名称）</param>
        /// <returns></returns>
        private KeyText<DataTable> TryLoadExcelData(string xlsFileName, Stream stream, string sheetName)
        {
            // Failures come back as the exception message in the KeyText text, never as a thrown
            // exception.
            try
            {
                // A non-empty path wins; the stream is read only when the path is null or empty,
                // from its start, as the callers have opened it once already to list its sheets.
                if (string.IsNullOrEmpty(xlsFileName) && stream.CanSeek)
                    stream.Position = 0;
                Workbook excel = string.IsNullOrEmpty(xlsFileName)
                    ? new Workbook(stream)
                    : new Workbook(xlsFileName);

                // An empty name selects the first sheet. A name with no matching sheet leaves
                // sheet null, which is reported as a load failure.
                Worksheet sheet = string.IsNullOrEmpty(sheetName) ? excel.Worksheets[0] : excel.Worksheets[sheetName];
                if (sheet == null)
                    return new KeyText<DataTable>(null, "装载数据失败, 请删除Sheet名称中特殊字符及两端空格");
                Cells cell = sheet.Cells;
                // MaxDataRow and MaxDataColumn are zero-based indexes, so +1 turns them into
                // counts. Data up to row 10 and column 4 reads 11 rows and 5 columns. The true
                // flag turns row 0 into column names, leaving 10 data rows, all as strings.
                DataTable sheetTable = cell.ExportDataTableAsString(0, 0, cell.MaxDataRow + 1, cell.MaxDataColumn + 1, true);
                // When sheetName was empty, the table keeps that empty name, not the first sheet's
                // real name.
                sheetTable.TableName = sheetName;

                return new KeyText<DataTable>(sheetTable);
            }
            catch (Exception ex)
            {
                return new KeyText<DataTable>(null, ex.Message);
            }
        }

        /// <summary>
        /// 装载各模板类型对应Sheet的数据
        /// </summary>
        /// <param name="fileName">Excel文本文件绝对路径</param>
        /// <param name="excelColumnMng">Excel列信息管理器</param>
        /// <param name="temples">模板类类型</param>
        /// <param name="stream">fileName为空时读取的Excel数据流</param>
        /// <returns></returns>
        public KeyText<IList<IList>> ImportData(string fileName, IExcelColumnMng excelColumnMng, IList<Type> temples, Stream stream = null)
        {
            List<IList> dataList = new List<IList>();
            string message = "";
            foreach (Type t in temples)
            {
                // The name comes directly from ExcelSheetAttribute, falling back to the type name.
                // It does not go through IExcelColumnMng.GetSheetName.
                ExcelSheetAttribute sheetInfo = System.Attribute.GetCustomAttribute(t, typeof(ExcelSheetAttribute)) as ExcelSheetAttribute;
                string sheetName = (sheetInfo == null || string.IsNullOrEmpty(sheetInfo.Name)) ? t.Name : sheetInfo.Name;

                // Looked up by its first 31 characters, the same cut that export applies.
                KeyText<DataTable> table = TryLoadExcelData(fileName, stream, sheetName.SafeSubstring(0, 31));
                // A type whose sheet fails to load gets a null entry, so dataList keeps the positions
                // of temples, and the load error is added to the message.
                if (table.Key != null)
                {
                    IList list = ExcelDataMap.ImportData_Sheet(table.Key, t, excelColumnMng, ref message);
                    dataList.Add(list);
                }
                else
                {
                    dataList.Add(null);
                    message += (string.IsNullOrEmpty(message) ? "" : Environment.NewLine) + sheetName + ": " + table.Text;
                }
            }
            return new KeyText<IList<IList>>(dataList, message);
        }

    }
}
