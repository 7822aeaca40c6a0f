/*
 * Maps SQL Server catalog data to objects. EnDBSysColumn mirrors the columns of the syscolumns
 * catalog table. EnDBSysColumnInfo holds one row of the per-column summary that GetTableInfoSql
 * builds. The column aliases in that query match the EnDBSysColumnInfo property names one for one,
 * and each of those properties carries both an OrmValue mark and a grid column title, so a query
 * row fills one object that can be shown as one grid line.
 */
using System;
using TorsaRen.Framework;

namespace TorsaRen.Framework.ORM
{
    /// <summary>
    /// Each property is marked OrmValue and spelled as a syscolumns column; the query in
    /// GetTableInfoSql reads that catalog table under the alias a.
    /// </summary>
    [OrmEntity(TableName = "SysColumns")]
    public class EnDBSysColumn
    {
        [OrmValue]
        public string name { get; set; }
        [OrmValue]
        public int id { get; set; }
        [OrmValue]
        public byte xtype { get; set; }
        [OrmValue]
        public byte typestat { get; set; }
        /// <summary>
        /// GetTableInfoSql left joins this to systypes.xusertype to get the type name it returns as
        /// ColumnType.
        /// </summary>
        [OrmValue]
        public Int16 xusertype { get; set; }
        [OrmValue]
        public Int16 length { get; set; }
        [OrmValue]
        public byte xprec { get; set; }
        [OrmValue]
        public byte xscale { get; set; }
        [OrmValue]
        public Int16 colid { get; set; }
        [OrmValue]
        public Int16 xoffset { get; set; }
        [OrmValue]
        public byte bitpos { get; set; }
        [OrmValue]
        public byte reserved { get; set; }
        [OrmValue]
        public Int16 colstat { get; set; }
        /// <summary>
        /// Id of the column's default; GetTableInfoSql left joins it to syscomments.id to fetch the
        /// default's text.
        /// </summary>
        [OrmValue]
        public int cdefault { get; set; }
        [OrmValue]
        public int domain { get; set; }
        [OrmValue]
        public Int16 number { get; set; }
        /// <summary>
        /// Returned as ColumnOrder and used as the second sort key, so each table's columns come
        /// out in their defined order.
        /// </summary>
        [OrmValue]
        public Int16 colorder { get; set; }
        [OrmValue]
        public byte[] autoval { get; set; }
        [OrmValue]
        public Int16 offset { get; set; }
        [OrmValue]
        public int collationid { get; set; }
        [OrmValue]
        public int language { get; set; }
        [OrmValue]
        public byte status { get; set; }
        [OrmValue]
        public byte type { get; set; }
        [OrmValue]
        public Int16 usertype { get; set; }
        [OrmValue]
        public string printfmt { get; set; }
        [OrmValue]
        public Int16 prec { get; set; }
        [OrmValue]
        public int scale { get; set; }
        [OrmValue]
        public int iscomputed { get; set; }
        [OrmValue]
        public int isoutparam { get; set; }
        [OrmValue]
        public int isnullable { get; set; }
        [OrmValue]
        public string collation { get; set; }
        [OrmValue]
        public byte[] tdscollation { get; set; }

    }

    [OrmEntity(TableName = "TableInfo")]
    public class EnDBSysColumnInfo
    {
        [GridBind.GridBindColumn(Title = "表名")]
        [OrmValue]
        public string TableName { get; set; }
        [GridBind.GridBindColumn(Title = "表说明")]
        [OrmValue]
        public string TableDescription { get; set; }
        [GridBind.GridBindColumn(Title = "字段序号")]
        [OrmValue]
        public Int16 ColumnOrder { get; set; }
        [GridBind.GridBindColumn(Title = "字段名")]
        [OrmValue]
        public string ColumnName { get; set; }
        /// <summary>
        /// The query's CASE gives 1 only when COLUMNPROPERTY reports IsIdentity as 1; any other
        /// result, including null, becomes 0.
        /// </summary>
        [GridBind.GridBindColumn(Title = "标识")]
        [OrmValue]
        public int ColumnIsIdentity { get; set; }
        /// <summary>
        /// The value is 1 when a PK object on this table has the same name as an index that lists
        /// this column in sysindexkeys, and 0 otherwise.
        /// </summary>
        [GridBind.GridBindColumn(Title = "主键")]
        [OrmValue]
        public int ColumnIsPK { get; set; }
        [GridBind.GridBindColumn(Title = "类型")]
        [OrmValue]
        public string ColumnType { get; set; }
        /// <summary>
        /// Storage size in bytes from syscolumns.length, distinct from ColumnPrecision, which
        /// carries COLUMNPROPERTY PRECISION.
        /// </summary>
        [GridBind.GridBindColumn(Title = "占用字节数")]
        [OrmValue]
        public Int16 ColumnLength { get; set; }
        [GridBind.GridBindColumn(Title = "长度")]
        [OrmValue]
        public int ColumnPrecision { get; set; }
        /// <summary>
        /// isnull turns a null scale from COLUMNPROPERTY into 0, so types without a scale still
        /// give a number.
        /// </summary>
        [GridBind.GridBindColumn(Title = "小数位数")]
        [OrmValue]
        public int ColumnScale { get; set; }
        [GridBind.GridBindColumn(Title = "允许空")]
        [OrmValue]
        public int ColumnIsNullable { get; set; }
        /// <summary>
        /// Null when the column has no default, because syscomments is left joined on cdefault.
        /// </summary>
        [GridBind.GridBindColumn(Title = "默认值")]
        [OrmValue]
        public string ColumnDefaultValue { get; set; }
        /// <summary>
        /// Comes from the column's MS_Description property, matched by minor_id = colid; it is null
        /// when none exists.
        /// </summary>
        [GridBind.GridBindColumn(Title = "字段说明")]
        [OrmValue]
        public string ColumnDescription { get; set; }

        /// <summary>
        /// 获取表信息SQL
        /// SQL SERVER得到某个数据库下面所有表字段的相信信息或者某个表的相信信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="tableId">表ID</param>
        /// <returns></returns>
        public static string GetTableInfoSql(string tableName, int tableId)
        {
            // Base query with no WHERE yet. It ends in a newline, so a filter or the ORDER BY can
            // be appended straight after it. The inner join on sysobjects keeps only tables (xtype
            // U) and views (V) and drops dtproperties.
            string sql = @"
--SQL SERVER得到某个数据库下面所有表字段的相信信息或者某个表的相信信息
SELECT
    TableName = d.name,
    TableDescription = f.value,
    ColumnOrder = a.colorder,
    ColumnName = a.name,
    ColumnIsIdentity = case when COLUMNPROPERTY(a.id, a.name, 'IsIdentity') = 1 then 1 else 0 end,  
    ColumnIsPK = case when exists(
        SELECT 1 FROM sysobjects where xtype='PK' 
            and sysobjects.parent_obj = d.id
            and name in (
                SELECT name FROM sysindexes WHERE indid in(
                    SELECT indid FROM sysindexkeys WHERE id = a.id AND colid=a.colid
                )
            )
        ) then 1 else 0 end,
    ColumnType = b.name,
    ColumnLength = a.length,      --占用空间
    ColumnPrecision = COLUMNPROPERTY(a.id, a.name, 'PRECISION'),    --长度
    ColumnScale = isnull(COLUMNPROPERTY(a.id, a.name, 'Scale'), 0), --小数位
    ColumnIsNullable = a.isnullable,
    ColumnDefaultValue = e.text,
    ColumnDescription = g.[value]
FROM 
    syscolumns a
    left join systypes b on a.xusertype = b.xusertype
    inner join sysobjects d on a.id = d.id and (d.xtype = 'U' or d.xtype = 'V') and d.name <> 'dtproperties'  --U:表 V:视图
    left join syscomments e on a.cdefault = e.id
    left join sys.extended_properties g on a.id = g.major_id and a.colid = g.minor_id and g.name = 'MS_Description'
    left join sys.extended_properties f on d.id = f.major_id and f.minor_id = 0 and f.name = 'MS_Description'
";
            // A non-empty tableName wins over tableId. Its single quotes are doubled, so O'Hara
            // becomes 'O''Hara' inside the literal. When the name is empty and tableId is 0 or
            // less, no WHERE is added and every table and view is returned.
            if (!string.IsNullOrEmpty(tableName))
                sql += string.Format(@"where d.name = '{0}'" + "\r\n", tableName.Replace("'", "''"));
            else if (tableId > 0)
                sql += string.Format(@"where d.id = {0}" + "\r\n", tableId);
            // Sorting by object id, then by colorder, keeps each table's columns together and in
            // their defined order.
            sql += @"order by a.id,a.colorder";
            return sql;
        }
    }
}
