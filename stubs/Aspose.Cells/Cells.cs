// Stand-in for the commercial Aspose.Cells library, written from its callers in this tree and
// backed by NPOI (see Workbook.cs): the cells of a sheet, held in memory until the workbook is saved.
using System;
using System.Collections.Generic;
using System.Data;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public class Cells
    {
        readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
        readonly Dictionary<int, double> widths = new Dictionary<int, double>();

        internal bool AutoFit;

        public Cells()
        {
            Columns = new ColumnCollection();
        }

        public ColumnCollection Columns { get; private set; }

        public Cell this[int row, int column]
        {
            get
            {
                long key = ((long)row << 16) | (uint)column;
                Cell c;
                if (!cells.TryGetValue(key, out c))
                    cells.Add(key, c = new Cell(row, column));
                return c;
            }
        }

        /// <summary>Index of the last row holding a value; -1 when the sheet is empty.</summary>
        public int MaxDataRow { get { return Max(c => c.Row); } }

        /// <summary>Index of the last column holding a value; -1 when the sheet is empty.</summary>
        public int MaxDataColumn { get { return Max(c => c.Column); } }

        int Max(Func<Cell, int> index)
        {
            int max = -1;
            foreach (var c in cells.Values)
                if (c.Value != null && index(c) > max)
                    max = index(c);
            return max;
        }

        /// <summary>Width in characters.</summary>
        public void SetColumnWidth(int column, double width)
        {
            widths[column] = width;
        }

        /// <summary>
        /// The block as text. With firstRowIsHeader the first row names the columns; a blank or
        /// repeated name becomes F&lt;n&gt; (n = column number from 1). Empty cells come back as DBNull.
        /// </summary>
        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool firstRowIsHeader)
        {
            if (totalRows < 1 || totalColumns < 1)
                throw new ArgumentException("The area to export is empty.");
            var table = new DataTable();
            for (int c = 0; c < totalColumns; c++)
            {
                string name = firstRowIsHeader ? Text(firstRow, firstColumn + c) : null;
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    name = "F" + (c + 1);
                table.Columns.Add(name, typeof(string));
            }
            for (int r = firstRowIsHeader ? 1 : 0; r < totalRows; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < totalColumns; c++)
                {
                    string text = Text(firstRow + r, firstColumn + c);
                    row[c] = text == null ? (object)DBNull.Value : text;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        string Text(int row, int column)
        {
            Cell c;
            if (!cells.TryGetValue(((long)row << 16) | (uint)column, out c) || c.Value == null)
                return null;
            return Convert.ToString(c.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal void WriteTo(ISheet sheet, Func<Style, ICellStyle> npoiStyle)
        {
            foreach (var col in Columns.Used)
                if (col.Value.Style.Custom != null || col.Value.Style.Number != 0)
                    sheet.SetDefaultColumnStyle(col.Key, npoiStyle(col.Value.Style));
            var used = new SortedSet<int>();
            foreach (var c in cells.Values)
            {
                if (c.Value == null && c.Style == null)
                    continue;
                IRow row = sheet.GetRow(c.Row) ?? sheet.CreateRow(c.Row);
                ICell cell = row.CreateCell(c.Column);
                object v = c.Value;
                if (v is string) cell.SetCellValue((string)v);
                else if (v is bool) cell.SetCellValue((bool)v);
                else if (v is DateTime) cell.SetCellValue((DateTime)v);
                else if (!(v is Enum) && IsNumber(v)) cell.SetCellValue(Convert.ToDouble(v));
                else if (v != null) cell.SetCellValue(v.ToString());
                if (c.Style != null)
                    cell.CellStyle = npoiStyle(c.Style);
                used.Add(c.Column);
            }
            foreach (var w in widths)
                sheet.SetColumnWidth(w.Key, (int)(w.Value * 256));
            if (AutoFit)
                foreach (int col in used)
                    sheet.AutoSizeColumn(col);
        }

        static bool IsNumber(object v)
        {
            TypeCode t = Type.GetTypeCode(v.GetType());
            return t >= TypeCode.SByte && t <= TypeCode.Decimal;
        }
    }

    public class Cell
    {
        internal Cell(int row, int column)
        {
            Row = row;
            Column = column;
        }

        internal readonly int Row, Column;
        internal object Value;
        internal Style Style;

        /// <summary>Strings, bools, numbers and DateTime keep their type; null empties the cell.</summary>
        public void PutValue(object value)
        {
            Value = value;
        }

        public void SetStyle(Style style)
        {
            Style = style;
        }
    }

    public class ColumnCollection
    {
        internal readonly SortedDictionary<int, Column> Used = new SortedDictionary<int, Column>();

        public Column this[int index]
        {
            get
            {
                Column c;
                if (!Used.TryGetValue(index, out c))
                    Used.Add(index, c = new Column());
                return c;
            }
        }
    }

    public class Column
    {
        /// <summary>The column's own style: changes to it apply to the column on save.</summary>
        public Style Style { get; } = new Style();
    }
}
