using System;

namespace TorsaRen.ExcelImportExport
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ExcelSheetAttribute : Attribute
    {
        /// <summary>
        /// Without a name, the type name is the sheet name.
        /// </summary>
        public ExcelSheetAttribute() { }

        public ExcelSheetAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Excel Sheet名
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }
}
