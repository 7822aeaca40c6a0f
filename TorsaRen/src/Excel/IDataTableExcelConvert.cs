/*
 * Declares conversion of a DataSet, a DataTable or a two-dimensional string array into a
 * spreadsheet in the given FileFormat. Each source either goes to a named file and reports a
 * KeyText<bool>, or comes back as a MemoryStream.
 */
namespace TorsaRen.Excel
{
    using System.Data;
    using System.IO;
    using TorsaRen.Extend;

    public interface IDataTableExcelConvert
    {
        KeyText<bool> DataSetToExcel(DataSet data, FileFormat fileFormatType, string excelFileName, int columnWidth = 0, string fontName = null);

        KeyText<bool> DataTableToExcel(DataTable data, FileFormat fileFormatType, string excelFileName, int columnWidth = 0, string fontName = null);

        /// <summary>
        /// Only the array overloads take a sheet name.
        /// </summary>
        KeyText<bool> ArrayToExcel(string[,] data, FileFormat fileFormatType, string sheetName, string excelFileName, int columnWidth = 0, string fontName = null);

        /// <summary>
        /// These stream overloads match the file ones except that they have no excelFileName and
        /// return the content.
        /// </summary>
        MemoryStream DataSetToExcel(DataSet data, FileFormat fileFormatType, int columnWidth = 0, string fontName = null);

        MemoryStream DataTableToExcel(DataTable data, FileFormat fileFormatType, int columnWidth = 0, string fontName = null);

        MemoryStream ArrayToExcel(string[,] data, FileFormat fileFormatType, string sheetName, int columnWidth = 0, string fontName = null);
    }
}
