/*
 * Exports DataSet, DataTable or two-dimensional string array data to Excel workbooks through
 * Aspose.Cells. Each kind of data has one public overload that saves to a named file and one that
 * returns a MemoryStream. Both call a private overload with a ref stream, which saves to disk when
 * a file name is given and otherwise fills the stream. The DataTable path copies the table into a
 * new DataSet and reuses the DataSet export, which writes one sheet per table under a header row
 * of column names.
 */
using Aspose.Cells;
using TorsaRen.Extend;
using TorsaRen.Excel;
using System;
using System.Data;
using TorsaRen.Framework.GridBind;
using System.IO;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    public class BindToExcelImpl : IBindToExcel
    {
        public KeyText<bool> DataSetToExcel(DataSet data, FileFormat fileFormatType, string excelFileName)
        {
            // The stream is only filled when excelFileName is null or empty, and in that case it
            // is discarded here, so the workbook is built but not kept.
            MemoryStream outData = null;
            return DataSetToExcel(data, fileFormatType, excelFileName, ref outData);
        }

        public MemoryStream DataSetToExcel(DataSet data, FileFormat fileFormatType)
        {
            MemoryStream outData = null;
            // Passing a null file name makes the private overload save into outData instead of to
            // disk.
            DataSetToExcel(data, fileFormatType, null, ref outData);
            return outData;
        }

        KeyText<bool> DataSetToExcel(DataSet data,  FileFormat fileFormatType, string excelFileName, ref MemoryStream stream)
        {
            var workbook = new Workbook(fileFormatType);
            // Clearing the default sheets leaves only one sheet per table, so an empty DataSet
            // produces a workbook with no sheets.
            workbook.Worksheets.Clear();
            foreach (DataTable tab in data.Tables)
            {
                Worksheet sheet = workbook.Worksheets[workbook.Worksheets.Add()];
                // Sheet names are cut to 31 characters, the Excel limit for worksheet names.
                var tableNameOne = tab.TableName.SafeSubstring(0, 31);
                sheet.Name = tableNameOne;
                int colIndex = 0;
                int rowIndex;
                foreach (DataColumn column in tab.Columns)
                {
                    sheet.Cells[0, colIndex++].PutValue(column.ColumnName);
                }
                // Row 0 holds the column names, and rowIndex is incremented before each row is
                // written. The first data row therefore lands on sheet row 1, the second on row 2,
                // and so on.
                rowIndex = 0;
                foreach (DataRow row in tab.Rows)
                {
                    rowIndex++;
                    for (int i = 0; i < tab.Columns.Count; i++)
                    {
                        var value = row[i];
                        // Null and DBNull values leave the cell empty.
                        if (value != null
                            && value != DBNull.Value)
                        {
                            sheet.Cells[rowIndex, i].PutValue(value);
                            // DateTime columns get the custom number format from ExcelConst, so
                            // these cells display with that date-time pattern.
                            if(tab.Columns[i].DataType == typeof(DateTime))
                            {
                                sheet.Cells[rowIndex, i].SetStyle(new Style { Custom = ExcelConst.DateTimeStyle });
                            }
                        }
                    }
                } // for rows  
            } // foreach datatable  

            if (string.IsNullOrEmpty(excelFileName))
                stream = workbook.SaveToStream();
            else
                workbook.Save(excelFileName);

            // This overload always reports success; errors from Aspose surface as exceptions
            // instead.
            return new KeyText<bool>(true);
        }


        public KeyText<bool> DataTableToExcel(DataTable data, FileFormat fileFormat, string excelFileName)
        {
            MemoryStream outData = null;
            return DataTableToExcel(data, fileFormat, excelFileName, ref outData);
        }

        public MemoryStream DataTableToExcel(DataTable data, FileFormat fileFormatType)
        {
            MemoryStream outData = null;
            DataTableToExcel(data, fileFormatType, null, ref outData);
            return outData;
        }

        KeyText<bool> DataTableToExcel(
            DataTable dataTable,
            FileFormat fileFormatType,
            string excelFileName, ref MemoryStream stream
            )
        {
            DataSet ds = new DataSet();
            // A table that already belongs to a DataSet cannot be added to another one. Copying
            // avoids that and leaves the caller's table unchanged.
            ds.Tables.Add(dataTable.Copy());
            return DataSetToExcel(ds, fileFormatType, excelFileName, ref stream);
        }


        public KeyText<bool> ArrayToExcel(string[,] data, FileFormat fileFormat, string sheetName,
            string excelFileName)
        {
            MemoryStream outData = null;
            return ArrayToExcel(data, fileFormat, sheetName, excelFileName, ref outData);
        }

        public MemoryStream ArrayToExcel(string[,] data, FileFormat fileFormat, string sheetName)
        {
            MemoryStream outData = null; 
            ArrayToExcel(data, fileFormat, sheetName, null, ref outData);
            return outData;
        }

        KeyText<bool> ArrayToExcel(
            string[,] dataArr,
            FileFormat fileFormat,
            string sheetName,
            string excelFileName, ref MemoryStream stream)
        {
            var workbook = new Workbook(fileFormat);
            workbook.Worksheets.Clear();
            Worksheet sheet = workbook.Worksheets[workbook.Worksheets.Add()];

            sheetName = sheetName.SafeSubstring(0, 31);

            sheet.Name = sheetName;
            // GetLength(0) gives the row count and GetLength(1) the column count. No header row is
            // added here, so array element [r, i] goes straight to sheet cell [r, i].
            int col = dataArr.GetLength(1);
            int row = dataArr.GetLength(0);
            for (int r = 0; r < row; r++)
            {
                for (int i = 0; i < col; i++)
                {
                    var value = dataArr[r, i];
                    sheet.Cells[r, i].PutValue(value);
                    if (value != null && value.GetType() == typeof(DateTime))
                    {
                        sheet.Cells[r, i].SetStyle(new Style { Custom = ExcelConst.DateTimeStyle });
                    }
                }
            }

            // The same rule applies as in the DataSet export: a null or empty file name sends the
            // workbook to the ref stream, and anything else writes it to that path.
            if (string.IsNullOrEmpty(excelFileName))
                stream = workbook.SaveToStream();
            else
                workbook.Save(excelFileName);

            return new KeyText<bool>(true);
        }
    }
}
