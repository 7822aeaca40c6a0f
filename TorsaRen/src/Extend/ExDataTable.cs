/*
 * Transposes a DataTable. The values of one chosen column become the new column headers, and each
 * other original column becomes a row whose first cell holds its old column name. Every new column
 * is typed string. A header value that is blank, or that clashes with an earlier header, is
 * replaced by a generated code seeded from "列001".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TorsaRen.Extend
{
    public static class ExDataTable
    {
        /// <summary>
        /// 将一个 DataTable 行列转换（要求转换新的表第一列需要不重复）
        /// </summary>
        /// <param name="values"></param>
        /// <param name="newClmNameFromOldClmIdx">由转换前的某列值为转换后的列名(0 - n)</param>
        /// <param name="oldClmNameClmName">由转换前的列名作为一个列的值并转换新的表列名</param>
        /// <returns></returns>
        public static DataTable DataTableTranspose(DataTable values, int newClmNameFromOldClmIdx, string oldClmNameClmName)
        {
            // The index is validated first because it is used to read every row's header cell and
            // to skip that column when rows are built.
            if (newClmNameFromOldClmIdx < 0 || newClmNameFromOldClmIdx >= values.Columns.Count) throw new Exception("newClmNameIdx越界");
            List<object[]> items = new List<object[]>();
            // Snapshots each row so that original row j maps to items[j] and to new column j+1.
            foreach (DataRow dr in values.Rows) items.Add(dr.ItemArray);

            HashSet<string> clmExist = new HashSet<string>();
            string clmCode = null;

            DataTable newDt = new DataTable();
            newDt.Columns.Add(new DataColumn(oldClmNameClmName, typeof(string)));
            clmExist.Add(oldClmNameClmName);
            foreach (var object1 in items)
            {
                string newClmName = Ex.ToStr(object1[newClmNameFromOldClmIdx]);
                // Repeats until the name is non-empty and unused, which includes clashes with
                // oldClmNameClmName. clmCode keeps the last generated code, so later fallbacks
                // continue from it instead of restarting.
                while (clmExist.Contains(newClmName) || string.IsNullOrEmpty(newClmName))
                {
                    newClmName = clmCode = ExSequence.GetNextStringCode(clmCode, "列001");
                }
                clmExist.Add(newClmName);
                newDt.Columns.Add(new DataColumn(newClmName, typeof(string)));
            }

            for (int i = 0; i < values.Columns.Count; i++)
            {
                if (i == newClmNameFromOldClmIdx) continue;
                // Holds one slot for the old column name plus one per original row. For example, 3
                // rows by 4 columns with index 0 gives 3 new rows of 4 cells under 4 columns.
                object[] values1 = new object[values.Rows.Count + 1];
                values1[0] = values.Columns[i].ColumnName;
                for (int j = 0; j < values.Rows.Count; j++) values1[j + 1] = items[j][i];
                newDt.Rows.Add(values1);
            }
            return newDt;
        }
    }
}
