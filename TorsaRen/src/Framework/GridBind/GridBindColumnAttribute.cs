/*
 * Describes how a class's properties become grid columns and declares the export contract those
 * grids use. GridBindColumnAttribute carries a column's title, order, width and read-only flag.
 * GridBindColumnMap pairs a property name with such an attribute, and its subclass is built
 * directly from a property and the attribute found on it. IGridBindColumnMng yields those pairs
 * for a scene number. IBindToExcel writes a DataSet, DataTable or string array either to a named
 * file, reporting the outcome as a KeyText<bool>, or to a MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using TorsaRen.Excel;
using TorsaRen.Extend;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// 属性在表格中显示为一列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridBindColumnAttribute : Attribute
    {
        /// <summary>
        /// When null, GridViewBind uses the property name as the header text.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 列的顺序（小的在前），0 = 未指定
        /// </summary>
        public int Sequence { get; set; }
        /// <summary>
        /// 列宽，0 = 不指定
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// Copied straight to the grid column's ReadOnly flag.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// All members are strings, ints or bools, so a memberwise copy can be edited without
        /// touching the source.
        /// </summary>
        public GridBindColumnAttribute Clone()
        {
            return (GridBindColumnAttribute)MemberwiseClone();
        }
    }

    /// <summary>
    /// 属性名与列描述
    /// </summary>
    public class GridBindColumnMap
    {
        public GridBindColumnMap()
        {
        }

        /// <summary>
        /// Only the title and width are set, so Sequence stays 0 (unspecified) and ReadOnly stays
        /// false.
        /// </summary>
        public GridBindColumnMap(string propertyName, string title, int width)
        {
            PropertyName = propertyName;
            ColumnAttribute = new GridBindColumnAttribute { Title = title, Width = width };
        }

        public string PropertyName { get; set; }
        public GridBindColumnAttribute ColumnAttribute { get; set; }

        /// <summary>
        /// 连同列描述一起复制
        /// </summary>
        public GridBindColumnMap Clone()
        {
            // The attribute is cloned as well, so changing the copy's title or width leaves this
            // map's attribute untouched; a null attribute stays null.
            return new GridBindColumnMap { PropertyName = PropertyName, ColumnAttribute = ColumnAttribute == null ? null : ColumnAttribute.Clone() };
        }
    }

    /// <summary>
    /// 由特性得到的属性名与列描述
    /// </summary>
    public class GridBindColumnAndPropertyMap : GridBindColumnMap
    {
        /// <summary>
        /// The attribute instance is stored as given, not copied, so it is shared with the caller.
        /// </summary>
        public GridBindColumnAndPropertyMap(string propertyName, GridBindColumnAttribute columnAttribute)
        {
            PropertyName = propertyName;
            ColumnAttribute = columnAttribute;
        }
    }

    public interface IGridBindColumnMng
    {
        /// <summary>
        /// GridViewBind's type-based constructor asks for scene 0.
        /// </summary>
        IList<GridBindColumnAndPropertyMap> GetColumnAndPropertyMaps(int bizScene);
    }

    /// <summary>
    /// 把数据导出为 Excel 文件或流
    /// </summary>
    public interface IBindToExcel
    {
        KeyText<bool> DataSetToExcel(DataSet data, FileFormat fileFormatType, string excelFileName);
        MemoryStream DataSetToExcel(DataSet data, FileFormat fileFormatType);
        KeyText<bool> DataTableToExcel(DataTable data, FileFormat fileFormatType, string excelFileName);
        MemoryStream DataTableToExcel(DataTable data, FileFormat fileFormatType);
        KeyText<bool> ArrayToExcel(string[,] data, FileFormat fileFormatType, string sheetName, string excelFileName);
        MemoryStream ArrayToExcel(string[,] data, FileFormat fileFormatType, string sheetName);
    }
}
