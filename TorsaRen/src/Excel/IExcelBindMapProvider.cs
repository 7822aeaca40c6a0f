/*
 * Supplies a default sheet name and the list of column binding maps.
 */
namespace TorsaRen.Excel
{
    using System;
    using System.Collections.Generic;

    public interface IExcelBindMapProvider
    {
        String DefaultSheetName { get; }
        IList<ExcelBindColumnMap> ListColumnMaps();
    }
}
