/*
 * Writes DataSets, single DataTables or two-dimensional string arrays into Excel workbooks using
 * Aspose.Cells, either saving to a file path or returning a MemoryStream. Each public overload
 * creates a null stream and delegates to a private worker that takes the stream by ref. When the
 * file name is null or empty, the worker fills that stream; otherwise it saves to disk and leaves
 * the stream null. DataTable export wraps a copy of the table in a new DataSet and reuses the
 * DataSet path, so both produce the same layout with a header row. Array export writes no header
 * row.
 */
using Aspose.Cells;
using TorsaRen.Excel;
using TorsaRen.Extend;
using System;
using System.Data;
using System.IO;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    public class DataTableExcelConvertImpl_Aspose : IDataTableExcelConvert
    {
        #region  DataSetToExcel
        /// <summary>
        ///  将DataSet导出成excel文件（excel文件的sheet名称为data dataSet中DataTable的名称）
        /// </summary>
        /// <param name="data">DataSet对象</param>
        /// <param name="fileFormatType">Microsoft Excel 文件格式</param>
        /// <param name="excelFileName">文件的完整路径，如果不为空，则将以此为路径新建文件，否则仅存在于内存中。</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        public KeyText<bool> DataSetToExcel(DataSet data, FileFormat fileFormatType, string excelFileName, int columnWidth = 0, string fontName = null)
        {
            // The stream stays null here because a non-empty excelFileName makes the worker save
            // to disk. If the name is empty, the filled stream is dropped and only the result is
            // returned.
            MemoryStream stream = null;
            return DataSetToExcel(data, fileFormatType, excelFileName, ref stream, columnWidth, fontName);
        }
        /// <summary>
        /// 将DataSet导出成excel文件（excel文件的sheet名称为data dataSet中DataTable的名称）
        /// </summary>
        /// <param name="data">DataSet对象</param>
        /// <param name="fileFormatType">Microsoft Excel 文件格式</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        public MemoryStream DataSetToExcel(DataSet data, FileFormat fileFormatType, int columnWidth = 0, string fontName = null)
        {
            MemoryStream stream = null;
            // Passing a null file name makes the worker assign the saved workbook to stream, which
            // is then returned to the caller.
            DataSetToExcel(data, fileFormatType, null, ref stream, columnWidth, fontName);
            return stream;
        }
        /// <summary>
        ///  将DataSet导出成excel文件（excel文件的sheet名称为data dataSet中DataTable的名称）
        /// </summary>
        /// <param name="data">DataSet对象</param>
        /// <param name="fileFormatType">Microsoft Excel 文件格式</param>
        /// <param name="excelFileName">文件的完整路径，如果不为空，则将以此为路径新建文件，否则仅存在于内存中。</param>
        /// <param name="stream">转换后的数据流，如果excelFileName为空，则必须使用输出stream</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        private KeyText<bool> DataSetToExcel(DataSet data, FileFormat fileFormatType, string excelFileName, ref MemoryStream stream, int columnWidth = 0, string fontName = null)
        {
            //初始化excel
            var excel = new Aspose.Cells.Workbook(fileFormatType);
            // Clearing the worksheets leaves only the sheets added in the loop below, one per
            // DataTable, in Tables order.
            excel.Worksheets.Clear();
            if (!string.IsNullOrEmpty(fontName)) excel.DefaultStyle.Font.Name = fontName;

            // An empty DataSet produces a workbook with no sheets.
            foreach (DataTable dataTable in data.Tables)
            {
                //新建sheet
                int sheetIndex = excel.Worksheets.Add();
                var sheet = excel.Worksheets[sheetIndex];
                // The table name is passed through SafeSubstring with start 0 and length 31 to
                // respect Excel's 31-character sheet-name limit.
                string sheetName = ExString.SafeSubstring(dataTable.TableName, 0, 31);//Excel 中sheetname的最大长度不能超过31
                sheet.Name = sheetName;

                //设置列名
                int colIndex = 0;
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // Row 0 holds the column names, so data starts at row 1.
                    sheet.Cells[0, colIndex].PutValue(dataColumn.ColumnName);

                    //如果启用固定列宽
                    if (columnWidth > 0)
                        sheet.Cells.SetColumnWidth(colIndex, columnWidth);
                    colIndex++;
                }

                //循环DataTable行
                int rowIndex = 0;
                // rowIndex is incremented before writing. For example, with 3 rows the data lands
                // in rows 1 to 3 under the header in row 0.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    //读取行数据，跳过空值
                    rowIndex++;
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        var colValue = dataRow[j];
                        // Null and DBNull cells are skipped and stay empty rather than being
                        // written as text.
                        if (colValue != null && colValue != DBNull.Value)
                        {
                            sheet.Cells[rowIndex, j].PutValue(colValue);
                            // Only columns declared as DateTime get the shared date format from
                            // ExcelCommon.DateTimeStyle, applied cell by cell to non-empty values.
                            if (dataTable.Columns[j].DataType == typeof(DateTime))
                                //设置日期格式
                                sheet.Cells[rowIndex, j].SetStyle(new Style() { Custom = ExcelCommon.DateTimeStyle });
                        }
                    }
                }
                //如果未设置列宽，则自动调整
                if (columnWidth == 0) sheet.AutoFitColumns();
            }

            //写入物理文件或者返回流
            if (string.IsNullOrEmpty(excelFileName))
                stream = excel.SaveToStream();
            else excel.Save(excelFileName);

            // The result is true on every path that returns. Errors from Aspose or file I/O
            // surface as exceptions, not as a false result.
            return new KeyText<bool>(true);
        }
        #endregion
        #region DataTableToExcel

        /// <summary>
        /// This follows the same file-or-stream contract as the DataSet overloads.
        /// </summary>
        public KeyText<bool> DataTableToExcel(DataTable data, FileFormat fileFormat, string excelFileName, int columnWidth = 0, string fontName = null)
        {
            MemoryStream stream = null;
            return DataTableToExcel(data, fileFormat, excelFileName, ref stream, columnWidth, fontName);
        }

        public MemoryStream DataTableToExcel(DataTable data, FileFormat fileFormatType, int columnWidth = 0, string fontName = null)
        {
            MemoryStream stream = null;
            DataTableToExcel(data, fileFormatType, null, ref stream, columnWidth, fontName);
            return stream;
        }

        /// <summary>
        /// A DataTable can belong to only one DataSet, and Tables.Add throws for a table already
        /// owned by another set. Adding a Copy avoids that and leaves the caller's table unchanged.
        /// The sheet name comes from the table's TableName.
        /// </summary>
        private KeyText<bool> DataTableToExcel(DataTable dataTable, FileFormat fileFormatType, string excelFileName, ref MemoryStream stream, int columnWidth = 0, string fontName = null)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dataTable.Copy());
            return DataSetToExcel(dataSet, fileFormatType, excelFileName, ref stream, columnWidth, fontName);
        }
        #endregion
        #region ArrayToExcel
        /// <summary>
        /// 将string数组导出成excel文件（指定sheet名称，但是无法指定字段名称）
        /// </summary>
        /// <param name="data">string数组</param>
        /// <param name="fileFormat">Microsoft Excel 文件格式</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="excelFileName">文件的完整路径，如果不为空，则将以此为路径新建文件，否则仅存在于内存中。</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        public KeyText<bool> ArrayToExcel(string[,] data, FileFormat fileFormat, string sheetName, string excelFileName, int columnWidth = 0, string fontName = null)
        {
            MemoryStream stream = null;
            return ArrayToExcel(data, fileFormat, sheetName, excelFileName, ref stream, columnWidth, fontName);
        }

        /// <summary>
        /// 将string数组导出成excel文件（指定sheet名称，但是无法指定字段名称）
        /// </summary>
        /// <param name="data">string数组</param>
        /// <param name="fileFormat">Microsoft Excel 文件格式</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        public MemoryStream ArrayToExcel(string[,] data, FileFormat fileFormat, string sheetName, int columnWidth = 0, string fontName = null)
        {
            MemoryStream stream = null;
            ArrayToExcel(data, fileFormat, sheetName, null, ref stream, columnWidth, fontName);
            return stream;
        }

        /// <summary>
        /// 将string数组导出成excel文件（指定sheet名称，但是无法指定字段名称）
        /// </summary>
        /// <param name="dataArr">string数组</param>
        /// <param name="fileFormat">Microsoft Excel 文件格式</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="excelFileName">文件的完整路径，如果不为空，则将以此为路径新建文件，否则仅存在于内存中。</param>
        /// <param name="stream">转换后的数据流，如果excelFileName为空，则必须使用输出stream</param>
        /// <param name="columnWidth">如果大于0，则使用固定的列宽</param>
        /// <param name="fontName">字体名称</param>
        private KeyText<bool> ArrayToExcel(string[,] dataArr, FileFormat fileFormat, string sheetName, string excelFileName, ref MemoryStream stream, int columnWidth = 0, string fontName = null)
        {
            //初始化excel
            var excel = new Aspose.Cells.Workbook(fileFormat);
            // As in the DataSet path, the workbook is cleared so the single sheet added below is
            // the only one.
            excel.Worksheets.Clear();
            if (!string.IsNullOrEmpty(fontName)) excel.DefaultStyle.Font.Name = fontName;

            //新建sheet
            int sheetIndex = excel.Worksheets.Add();
            var sheet = excel.Worksheets[sheetIndex];
            // The supplied sheet name gets the same 31-character treatment as DataTable names.
            sheetName = ExString.SafeSubstring(sheetName, 0, 31); //Excel 中sheetname的最大长度不能超过31
            sheet.Name = sheetName;

            //列数
            int columnCount = dataArr.GetLength(1);
            //行数
            int rowCount = dataArr.GetLength(0);

            // Array index [r, c] maps directly to cell [r, c], starting at row 0, with no header
            // row. GetLength(0) gives rows and GetLength(1) gives columns, so a [2,3] array fills
            // A1:C2.
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < columnCount; c++)
                {
                    string value = dataArr[r, c];
                    // Null entries are passed to PutValue as well.
                    sheet.Cells[r, c].PutValue(value);
                    if (value != null && value.GetType() == typeof(DateTime))
                        //设置日期格式
                        sheet.Cells[r, c].SetStyle(new Style() { Custom = ExcelCommon.DateTimeStyle });
                }
            }

            //设置列宽
            if (columnWidth > 0)
            {
                // A fixed width is applied to every array column after all values are written. Any
                // width of zero or less falls to AutoFitColumns, whereas the DataSet path
                // auto-fits only when the width is exactly zero.
                for (int i = 0; i < columnCount; i++)
                    sheet.Cells.SetColumnWidth(i, columnWidth);
            }
            //如果未设置列宽，则自动调整
            else sheet.AutoFitColumns();

            //写入物理文件或者返回流
            if (string.IsNullOrEmpty(excelFileName))
                stream = excel.SaveToStream();
            else
                excel.Save(excelFileName);

            // As in the DataSet worker, success is always reported as true. Failures arrive as
            // exceptions.
            return new KeyText<bool>(true);
        }



        #endregion
    }
}
