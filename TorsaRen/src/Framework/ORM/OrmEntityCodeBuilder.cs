/*
 * Generates C# entity class source text from a table's columns. The DataTable overload emits an
 * OrmEntity class named after the table, with one OrmValue-annotated auto-property per column. The
 * connection overload first checks the table name's characters. It then reads the column names and
 * types with a query that returns no rows, and passes them as a DataTable to the first overload,
 * closing the connection afterwards.
 */
using System;
using System.Data;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.ORM
{
    public static class OrmEntityCodeBuilder
    {
        /// <summary>
        /// 生成实体类代码。
        /// </summary>
        /// <param name="source">数据源。</param>
        /// <param name="fieldDefaultPrefix">字段名前缀，如果数据库中字段名前缀类似于F_LoanDate的F_，则使用F_作为fieldDefaultPrefix参数来定义字段前缀。如果字段默认没有前缀，则使用空字符串作为默认前缀。</param>
        /// <returns>生成的实体类代码。</returns>
        public static string BuildOrmEntityCode(DataTable source, string fieldDefaultPrefix)
        {
            string entityCode = "[OrmEntity(TableName = \"" + source.TableName + "\")]\r\n" + "public class " + source.TableName + "\r\n{\r\n";

            for (int i = 0; i < source.Columns.Count; i++)
            {
                string propName = source.Columns[i].ColumnName;
                
                // The prefix is removed only when the column starts with it, so with prefix "F_"
                // the column F_LoanDate becomes property LoanDate, while FieldName keeps
                // F_LoanDate.
                if (!string.IsNullOrEmpty(fieldDefaultPrefix) &&
                    source.Columns[i].ColumnName.StartsWith(fieldDefaultPrefix))
                    propName = source.Columns[i].ColumnName.Substring(fieldDefaultPrefix.Length);

                string title = source.Columns[i].Caption;

                // A DataColumn's caption defaults to its column name, so in that case, or when it
                // is empty, the title falls back to the property name.
                if (string.IsNullOrEmpty(title) || title == source.Columns[i].ColumnName) title = propName;

                entityCode += "    [OrmValue(FieldName = \"" + source.Columns[i].ColumnName + "\", Title = \"" + title +"\")]\r\n";
                entityCode += "    public " + source.Columns[i].DataType.GetTypeName() + " " + propName + "{ get; set; }\r\n";

                entityCode += "\r\n";
            }
            entityCode += "}\r\n";
            return entityCode;
        }

        public static string BuildOrmEntityCode(IDbConnProvider connProvider, string tableName, string fieldDefaultPrefix)
        {
            if (!IsSafeTableName(tableName))
                throw new ArgumentException("Invalid table name.", "tableName");

            var conn = connProvider.OpenConn();

            try
            {
                IDbCommand cmd = conn.CreateCommand();

                // The condition is never true, so the reader yields only column metadata and no
                // rows.
                cmd.CommandText = "select * from " + tableName + " where 1 = 2";

                IDataReader r = cmd.ExecuteReader();

                DataTable dt = new DataTable(tableName);

                for (int i = 0; i < r.FieldCount; i++)
                    dt.Columns.Add(r.GetName(i), r.GetFieldType(i));

                return BuildOrmEntityCode(dt, fieldDefaultPrefix);
            }
            finally
            {
                // Runs even if the query or code generation throws, so the connection always goes
                // back to the provider.
                connProvider.CloseConn(conn);
            }
        }

        private static bool IsSafeTableName(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) return true;

            foreach (char ch in tableName)
            {
                // The table name is concatenated into SQL text, so any character other than a
                // letter, digit, _, ., [, ], ` or $ rejects it.
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != '[' && ch != ']' && ch != '`' && ch != '$')
                    return false;
            }
            return true;
        }
    }
}
