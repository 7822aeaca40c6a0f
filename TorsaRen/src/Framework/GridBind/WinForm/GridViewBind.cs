/*
 * Builds DataGridView columns from column maps and binds lists of T to the grid. A text column is
 * made per map, or a check-box column for a bool property. When a config is given, the saved
 * column widths and display order are restored once and then written back on every width or order
 * change. When an exporter is given, a context-menu item asks for a file and exports the grid's
 * displayed content. Current reads the item behind the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorsaRen.Excel;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;
using TorsaRen.Framework.Config;

namespace TorsaRen.Framework.GridBind.WinForm
{
    public interface IGridViewBind<T>
    {
        /// <summary>
        /// 当前行的对象，没有时为缺省值
        /// </summary>
        T Current { get; }

        void Binding(IList<T> source);
    }

    /// <summary>
    /// 按列描述给 DataGridView 建列并绑定数据；有设置时记住列宽与列序，有导出组件时右键菜单可导出到 Excel
    /// </summary>
    public class GridViewBind<T> : IGridViewBind<T>
    {
        /// <summary>
        /// Config section that holds the layouts, with one key per LayoutKey.
        /// </summary>
        const string LayoutSection = "GridViewBind";

        /// <summary>
        /// 列来自 T 的 [GridBindColumn] 特性
        /// </summary>
        public GridViewBind(DataGridView grid, IConfig config, IBindToExcel excel)
            : this(grid, config, excel, new GridBindMapProviderImpl(typeof(T).Name, new GridBindColumnMngImplV0<T>().GetColumnAndPropertyMaps(0)))
        {
        }

        /// <summary>
        /// Columns are created before LoadLayout, because it looks columns up by name. The change
        /// handlers are attached afterwards, so restoring the layout does not save it back.
        /// </summary>
        public GridViewBind(DataGridView grid, IConfig config, IBindToExcel excel, IGridBindMapProvider mapProvider)
        {
            Grid = grid;
            Config = config;
            Excel = excel;
            MapProvider = mapProvider;

            // Without this, setting DataSource would add a column for every public property of T,
            // not just the mapped ones.
            Grid.AutoGenerateColumns = false;
            Grid.Columns.Clear();
            foreach (GridBindColumnMap map in mapProvider.GetColumnMaps(0))
            {
                // A map without an attribute still gets a column, headed by the property name,
                // with the grid's default width, and editable.
                var attr = map.ColumnAttribute ?? new GridBindColumnAttribute();
                // GetProperty returns null when T has no such property; the column is then a text
                // column whose DataPropertyName has no match.
                var property = typeof(T).GetProperty(map.PropertyName);
                // Only exact bool gets a check box; a bool? property gets a text column.
                DataGridViewColumn column = property != null && property.PropertyType == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                // Name must equal the property name, because the saved layout and
                // Grid.Columns[...] identify columns by Name.
                column.Name = column.DataPropertyName = map.PropertyName;
                column.HeaderText = attr.Title ?? map.PropertyName;
                if (attr.Width > 0) column.Width = attr.Width;
                column.ReadOnly = attr.ReadOnly;
                Grid.Columns.Add(column);
            }

            if (Config != null)
            {
                LoadLayout();
                Grid.ColumnWidthChanged += (s, e) => SaveLayout();
                Grid.ColumnDisplayIndexChanged += (s, e) => SaveLayout();
            }

            if (Excel != null)
            {
                // Adds to an existing menu, so items the form already put there are kept.
                if (Grid.ContextMenuStrip == null) Grid.ContextMenuStrip = new ContextMenuStrip();
                Grid.ContextMenuStrip.Items.Add("导出到Excel...", null, (s, e) => ExportToExcel());
            }
        }

        DataGridView Grid { get; set; }
        IConfig Config { get; set; }
        IBindToExcel Excel { get; set; }
        IGridBindMapProvider MapProvider { get; set; }

        /// <summary>
        /// Falls back to the type name when the provider gives no data name.
        /// </summary>
        string LayoutKey => MapProvider.DataName ?? typeof(T).Name;

        /// <summary>
        /// Last layout string read from or written to the config; lets SaveLayout skip writes when
        /// nothing changed.
        /// </summary>
        string savedLayout;
        /// <summary>
        /// Set while LoadLayout changes widths and display indexes, so the change events it raises
        /// do not save a half-applied layout.
        /// </summary>
        bool loading;

        public T Current
        {
            get
            {
                var row = Grid.CurrentRow;
                // Gives default(T) when there is no current row or when its bound item is not a T.
                return row != null && row.DataBoundItem is T ? (T)row.DataBoundItem : default(T);
            }
        }

        /// <summary>
        /// A null source clears the DataSource.
        /// </summary>
        public void Binding(IList<T> source)
        {
            // 每次都包一层新的 BindingList，同一个列表再次绑定时表格也会刷新
            Grid.DataSource = source == null ? null : new BindingList<T>(source);
        }

        /// <summary>
        /// 列布局存为 "列名,列宽,显示序;..."
        /// </summary>
        string GetLayout()
        {
            // Example for two columns: "Name,120,0;Age,80,1".
            var parts = new List<string>();
            foreach (DataGridViewColumn column in Grid.Columns)
                parts.Add(column.Name + "," + column.Width + "," + column.DisplayIndex);
            return string.Join(";", parts.ToArray());
        }

        void LoadLayout()
        {
            // With no saved layout, the columns keep the order and widths set in the constructor.
            savedLayout = Config.TryGetString(LayoutSection, LayoutKey, null);
            if (string.IsNullOrEmpty(savedLayout)) return;
            // Keyed by display index so the loop below applies indexes in ascending order; for a
            // repeated index, the first entry wins.
            var order = new SortedList<int, DataGridViewColumn>();
            loading = true;
            try
            {
                foreach (string part in savedLayout.Split(';'))
                {
                    // Entries without three parts, naming an unknown column or holding
                    // non-integers are skipped, so a layout saved before a column was removed
                    // still applies to the rest.
                    string[] values = part.Split(',');
                    int width, index;
                    if (values.Length != 3 || !Grid.Columns.Contains(values[0])
                        || !int.TryParse(values[1], out width) || !int.TryParse(values[2], out index)) continue;
                    var column = Grid.Columns[values[0]];
                    if (width > 0) column.Width = width;
                    // An index outside 0..Count-1 is ignored while the width is still applied.
                    if (index >= 0 && index < Grid.Columns.Count && !order.ContainsKey(index)) order.Add(index, column);
                }
                // 按显示序从小到大设置，前面设好的不会被后面的挤开
                foreach (var item in order) item.Value.DisplayIndex = item.Key;
            }
            finally
            {
                // Cleared even when applying the layout throws, so later changes are saved again.
                loading = false;
            }
        }

        void SaveLayout()
        {
            if (loading) return;
            string layout = GetLayout();
            // Avoids rewriting the config when a change event leaves the layout as it was.
            if (layout == savedLayout) return;
            // savedLayout moves only when SetString reports success, so a failed write is tried
            // again at the next change.
            if (Config.SetString(LayoutSection, LayoutKey, layout)) savedLayout = layout;
        }

        /// <summary>
        /// 把表格中显示的内容（含表头）导出到文件
        /// </summary>
        public KeyText<bool> ExportToExcel(string excelFileName, FileFormat fileFormat)
        {
            if (Excel == null) return new KeyText<bool>(false, "没有导出组件");
            // The sheet is named after the provider's DataName.
            return Excel.ArrayToExcel(ExGridView.ToStringArray(Grid), fileFormat, MapProvider.DataName, excelFileName);
        }

        void ExportToExcel()
        {
            // FileName starts as the data name; FilterIndex is 1-based and follows the filter
            // order.
            using (var dlg = new SaveFileDialog { Filter = "Excel 97-2003|*.xls|Excel 2007|*.xlsx", FileName = MapProvider.DataName })
            {
                if (dlg.ShowDialog(Grid.FindForm()) != DialogResult.OK) return;
                // Filter 2 (".xlsx") selects Xlsx; any other index writes the 97-2003 format.
                var result = ExportToExcel(dlg.FileName, dlg.FilterIndex == 2 ? FileFormat.Xlsx : FileFormat.Excel97To2003);
                // A null result is shown as a generic failure, and a false Key shows the returned
                // text.
                if (result == null || !result.Key) ExUI.ShowErrInfo(result == null ? "导出失败" : result.Text);
            }
        }
    }
}
