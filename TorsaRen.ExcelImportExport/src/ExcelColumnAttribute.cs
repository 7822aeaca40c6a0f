/*
 * Carries per-property column metadata. Title is matched against the sheet's header text, Sequence
 * orders the columns, and DefaultValue fills empty cells on import; the attribute is inherited and
 * may appear only once per property.
 */
using System;

namespace TorsaRen.ExcelImportExport
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ExcelColumnAttribute : Attribute
    {

        /// <summary>
        /// Excel列名
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// 序号，从小到大排列，0去除。
        /// </summary>
        public int Sequence
        {
            // In ExcelColumnMngImpl a 0 is not dropped: it sorts after every nonzero value, and
            // when all values are 0 no sorting is done.
            get;
            set;
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue
        {
            // Used by LoadPropertyValues when a cell is null or DBNull; an empty string means no
            // default.
            get;
            set;
        }
    }
}
