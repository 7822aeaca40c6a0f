/*
 * Describes one row of the sysobjects catalog table as an object, with one OrmValue property per
 * catalog column; its attribute binds it to the table SysObjects.
 */
using System;
using TorsaRen.Framework;

namespace TorsaRen.Framework.ORM
{
    [OrmEntity(TableName = "SysObjects")]
    public class EnDBSysObject
    {
        [OrmValue]
        public string name { get; set; }
        /// <summary>
        /// Object id; the column query joins syscolumns.id to it to find each column's table or
        /// view.
        /// </summary>
        [OrmValue]
        public int id { get; set; }
        /// <summary>
        /// Object kind code; the column query keeps only U and V rows as tables and views, and
        /// looks up PK rows to detect primary keys.
        /// </summary>
        [OrmValue]
        public string xtype { get; set; }
        [OrmValue]
        public Int16 uid { get; set; }
        [OrmValue]
        public Int16 info { get; set; }
        [OrmValue]
        public int status { get; set; }
        [OrmValue]
        public int base_schema_ver { get; set; }
        [OrmValue]
        public int replinfo { get; set; }
        /// <summary>
        /// For a PK row, this holds the id of the owning table, which the column query's primary
        /// key test compares with the table id.
        /// </summary>
        [OrmValue]
        public int parent_obj { get; set; }
        [OrmValue]
        public DateTime crdate { get; set; }
        [OrmValue]
        public Int16 ftcatid { get; set; }
        [OrmValue]
        public int schema_ver { get; set; }
        [OrmValue]
        public int stats_schema_ver { get; set; }
        [OrmValue]
        public string type { get; set; }
        [OrmValue]
        public Int16 userstat { get; set; }
        [OrmValue]
        public Int16 sysstat { get; set; }
        [OrmValue]
        public Int16 indexdel { get; set; }
        [OrmValue]
        public DateTime refdate { get; set; }
        [OrmValue]
        public int version { get; set; }
        [OrmValue]
        public int deltrig { get; set; }
        [OrmValue]
        public int instrig { get; set; }
        [OrmValue]
        public int updtrig { get; set; }
        [OrmValue]
        public int seltrig { get; set; }
        [OrmValue]
        public int category { get; set; }
        [OrmValue]
        public Int16 cache { get; set; }
    }
}
