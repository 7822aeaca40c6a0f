/*
 * Lets a bool property name its own cell texts for true and false, which GetBooleanValue compares
 * after trimming and upper-casing.
 */
using System;

namespace TorsaRen.ExcelImportExport
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ExcelColumnBooleanAttribute : ExcelColumnAttribute
    {
        public string TrueString
        {
            get;
            set;
        }

        public string FalseString
        {
            get;
            set;
        }
    }
}
