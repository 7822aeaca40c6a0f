/*
 * Static helpers that work on a WinForms DataGridView passed in by the caller: copying visible
 * columns into a DataTable, dumping every cell as text under a header row, finding and selecting a
 * row by id, reading ids from selected rows, removing selected rows and hiding rows that don't
 * match a filter text. The methods share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaRen.Extend.DB
{
    public static class ExGridView
    {
        public static System.Data.DataTable ToDataTable(DataGridView Grd)
        {
            // A grid with no DataSource gives null, even if rows were added to it by hand.
            if (Grd.DataSource == null) return null;
            System.Data.DataTable Dt = new System.Data.DataTable();
            int i = 0;
            // Each visible column becomes a DataTable column named after its header text, so two
            // visible columns with the same header text would clash in the DataTable.
            for (; i < Grd.ColumnCount; i++)
                if (Grd.Columns[i].Visible)
                    Dt.Columns.Add(new System.Data.DataColumn(Grd.Columns[i].HeaderText, Grd.Columns[i].ValueType));
            for (i = 0; i < Grd.RowCount; i++)
            {
                object[] arrRow = new object[Dt.Columns.Count];
                // k counts only visible columns, so each value lands in the slot of its DataTable
                // column.
                int k = 0;
                for (int j = 0; j < Grd.ColumnCount; j++)
                    if (Grd.Columns[j].Visible)
                        arrRow[k++] = Grd[j, i].Value;
                Dt.Rows.Add(arrRow);
            }
            return Dt;
        }

        public static string[,] ToStringArray(DataGridView Grd)
        {
            List<int> lstColumnIdx = new List<int>();
            int i = 0;
            for (; i < Grd.ColumnCount; i++)
                lstColumnIdx.Add(i);
            // The array has one extra row: row 0 holds the headers and grid row i goes to array
            // row i+1. For example, 3 rows and 2 columns give a 4×2 array.
            string[,] textArray = new string[Grd.RowCount + 1, lstColumnIdx.Count];
            for (i = 0; i < lstColumnIdx.Count; i++)
                textArray[0, i] = Grd.Columns[lstColumnIdx[i]].HeaderText;
            for (i = 0; i < Grd.RowCount; i++)
            {
                for (int j = 0; j < lstColumnIdx.Count; j++)
                {
                    object debugValue = Grd[lstColumnIdx[j], i].Value;
                    // Null cells stay null in the array.
                    if (debugValue != null)
                        textArray[i + 1, j] = debugValue.ToString();
                }
            }
            return textArray;
        }

        public static bool positionToId(DataGridView Grd, long Id, int ColumnIdx)
        {
            string stridx = Id.ToString();
            foreach (DataGridViewRow currow in Grd.Rows)
                if (Convert.ToString(currow.Cells[ColumnIdx].Value) == stridx)
                {
                    currow.Selected = true;
                    Grd.CurrentCell = currow.Cells[1];
                    return true;
                }

            return false;
        }

        /// <summary>
        /// 获取选中行的Id
        /// </summary>
        /// <returns></returns>
        public static long GetSelectInt64Id(DataGridView Grd, int ColumnIdx)
        {
            // Returns 0 unless exactly one row is selected.
            return Grd.SelectedRows.Count == 1 ? Convert.ToInt64(Grd.SelectedRows[0].Cells[ColumnIdx].Value) : 0;
        }

        /// <summary>
        /// 遍历所有选中行
        /// </summary>
        public static IEnumerable<long> EachSelectInt64Id(DataGridView Grd, int ColumnIdx)
        {
            foreach (DataGridViewRow row in Grd.SelectedRows)
                yield return Convert.ToInt64(row.Cells[ColumnIdx].Value);
        }

        /// <summary>
        /// 删除所有选中行
        /// </summary>
        public static void RemoveAllSelected(DataGridView Grd)
        {
            IList<int> deletes = new List<int>();
            // Indices are collected from the bottom up, so rows are removed highest index first
            // and the remaining indices stay valid. For example, selected rows 1 and 3 are removed
            // as 3, then 1.
            for (int row = Grd.Rows.Count - 1; row >= 0; row--)
                if (Grd.Rows[row].Selected) deletes.Add(row);
            foreach (var row in deletes)
                Grd.Rows.RemoveAt(row);
        }

        public static void GridFilter(DataGridView Grid, string Filter)
        {
            DataGridViewRow dgvr;
            bool enabled;

            if (string.IsNullOrEmpty(Filter))
                foreach (object item in Grid.Rows)
                {
                    dgvr = (DataGridViewRow)item;
                    dgvr.Visible = true;
                }
            else
                foreach (object item in Grid.Rows)
                {
                    dgvr = (DataGridViewRow)item;
                    enabled = false;
                    foreach (DataGridViewCell cell in dgvr.Cells)
                    {
                        // Only visible columns are searched, with a case-sensitive substring
                        // match.
                        if (cell.OwningColumn.Visible
                            && cell.Value != null
                            && cell.Value.ToString().Contains(Filter))
                        {
                            enabled = true;
                            break;
                        }
                    }
                    // The current row always stays visible, whether it matches or not.
                    dgvr.Visible = dgvr == Grid.CurrentRow ? true : enabled;
                    // Hidden rows are deselected, so selection-based helpers skip them.
                    if (!dgvr.Visible) dgvr.Selected = false;
                }
        }
    }
}
