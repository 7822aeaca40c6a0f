/*
 * Holds a sheet name together with the T items for that sheet, the unit that IExcelImportExport's
 * multilayer methods take and return.
 */
using System.Collections;
using System.Collections.Generic;

namespace TorsaRen.ExcelImportExport
{
    public class SheetData<T>
    {
        public string SheetName
        {
            get;
            set;
        }

        public IList<T> Data
        {
            get;
            set;
        }
    }
}
