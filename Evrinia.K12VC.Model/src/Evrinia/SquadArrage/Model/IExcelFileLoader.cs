/*
 * Contract for reading Excel workbooks: list a file's sheet names, load one named sheet, and
 * convert a DataTable into students using a column schema.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using System.Data;
using System.Data.OleDb;

namespace Evrinia.SquadArrage.Model
{
    public interface IExcelFileLoader
    {
        KeyText<IList<string>> ListExcelSheets(string fileName);

        KeyText<ExcelData> LoadExcelData(string fileName, string sheetName);

        KeyText<IList<EnASStudent>> Convert(DataTable data, ColumnSchema columnSchema);
    }
}
