/*
 * Holds helpers for database code: telling the kind of database from an OLE DB connection string,
 * copying a data reader into a DataTable, giving the earliest dates SQL Server and OLE DB accept,
 * and transposing a table so that rows become columns. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TorsaRen.Extend.DB
{
    public static class ExDb
    {
        public static DbKind GetDbKind(string connStr)
        {
            if (string.IsNullOrEmpty(connStr)) return DbKind.Unknow;
            // The search is a case-sensitive substring match on the provider name, so a string
            // that names neither provider gives Unknow.
            if (connStr.IndexOf("Microsoft.Jet.OLEDB.") >= 0) return DbKind.MicrosoftAccess;
            if (connStr.IndexOf("SQLOLEDB.") >= 0) return DbKind.MicrosoftSqlServer;
            return DbKind.Unknow;
        }

        public static DataTable ConvertDataReaderToDataTable(IDataReader reader, string tableName)
        {
            var objDataTable = new DataTable(tableName);
            // Each column takes the reader's field name and type, so the table's schema matches
            // the current result set.
            for (int i = 0; i < reader.FieldCount; i++)
                objDataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
            // One buffer is reused for every row, because LoadDataRow copies its values into a new
            // row.
            var objValues = new object[reader.FieldCount];

            // BeginLoadData suspends notifications, index upkeep and constraints while rows load,
            // and EndLoadData in the finally block restores them even if reading throws.
            objDataTable.BeginLoadData();
            try
            {
                while (reader.Read())
                {
                    reader.GetValues(objValues);
                    // Passing true accepts the changes, so each loaded row ends in the Unchanged
                    // state.
                    objDataTable.LoadDataRow(objValues, true);
                }
                reader.Close();
            }
            finally
            {
                objDataTable.EndLoadData();
            }
            return objDataTable;
        }

        /// <summary>
        ///     SQL SERVER 数据库的支持日期的最小值
        /// </summary>
        public static DateTime TransactSqlMinDateTime
        {
            get { return new DateTime(1753, 1, 1, 0, 0, 0, 0); }
        }

        /// <summary>
        ///     OleDb数据库的支持日期的最小值
        /// </summary>
        public static DateTime OleDbMinDateTime
        {
            get { return new DateTime(1900, 1, 1, 0, 0, 0, 0); }
        }

        /// <summary>
        ///     DataTableTranspose
        /// </summary>
        /// <param name="values"></param>
        /// <param name="newClmNameFromOldClmIdx">新的字段名来自原始的某个字段</param>
        /// <param name="oldClmNameClmName">原始的字段名的字段名修改后的字段名为这个。</param>
        public static DataTable DataTableTranspose(DataTable values, int newClmNameFromOldClmIdx, string oldClmNameClmName)
        {
            // The chosen column supplies the new column names, so its index must lie within the
            // source columns.
            if (newClmNameFromOldClmIdx < 0 || newClmNameFromOldClmIdx >= values.Columns.Count)
                throw new Exception("newClmNameIdx越界");

            // Rows are copied to arrays first, so the later loop can index each source row by
            // number.
            var rows = new List<object[]>();
            foreach (DataRow objRow in values.Rows) rows.Add(objRow.ItemArray);

            var mngUniqes = new HashSet20<string>();
            string strLastCode = null;
            var ret = new DataTable();

            // The first result column holds the old column names under the caller's name, and that
            // name is reserved so no name taken from a row can collide with it.
            ret.Columns.Add(new DataColumn(oldClmNameClmName, typeof (string)));
            mngUniqes.Add(oldClmNameClmName);

            foreach (object[] row in rows)
            {
                string strCode = Ex.ToStr(row[newClmNameFromOldClmIdx]);
                // An empty or already used name is replaced by codes from GetNextStringCode,
                // seeded with "列001" and continuing from the last code generated, until an unused
                // one appears.
                while (mngUniqes.Contains(strCode) || string.IsNullOrEmpty(strCode))
                {
                    strLastCode = ExStringCode.GetNextStringCode(strLastCode, "列001");
                    strCode = strLastCode;
                }
                mngUniqes.Add(strCode);
                ret.Columns.Add(new DataColumn(strCode, typeof (string)));
            }

            // Each source column except the name column becomes one result row: the old column
            // name, then that column's value from each source row in order. For example, a table
            // of 3 rows and 4 columns with index 0 gives 3 rows of 4 cells.
            for (int i = 0; i < values.Columns.Count; i++)
            {
                if (i == newClmNameFromOldClmIdx)
                {
                    continue;
                }
                var newRow = new object[values.Rows.Count + 1];
                newRow[0] = values.Columns[i].ColumnName;
                for (int j = 0; j < values.Rows.Count; j++) newRow[j + 1] = rows[j][i];
                ret.Rows.Add(newRow);
            }
            return ret;
        }
    }
}
