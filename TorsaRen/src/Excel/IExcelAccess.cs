/*
 * Contract for listing the sheets of a workbook file, with the list returned inside a KeyText.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Excel
{
    /// <summary>
    /// Excel访问层：列出工作簿中的Sheet
    /// </summary>
    public interface IExcelAccess
    {
        KeyText<IList<ExcelSheetInfo>> TryListExcelSheets(string xlsFileName);
    }
}
