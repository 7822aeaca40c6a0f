/*
 * Exposes the per-type sheet name and ordered column-to-property maps, plus a lookup of a column
 * title by property name.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.ExcelImportExport
{
    public interface IExcelColumnMng
    {
        string GetSheetName(Type type);

        IList<ExcelColumnAndPropertyMap> ListClmPropertyMap(Type type);

        string GetClmTitle<T>(string propertyName);
    }
}
