/*
 * Looks up the sheet name and column maps for a type, either from a Type or from a generic
 * parameter plus a property name.
 */
namespace TorsaRen.Excel
{
    using System;
    using System.Collections.Generic;
    public interface IExcelBingMapMng
    {
        String GetSheetName(Type type);
        IList<ExcelBindColumnMap> ListClmPropertyMap(Type type);
        ExcelBindColumnMap GetClmPropertyMap<T>(string propertyName);
        String GetClmTitle<T>(string propertyName);
    }
}
