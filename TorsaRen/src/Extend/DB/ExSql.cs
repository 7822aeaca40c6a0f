/*
 * Builds SQL fragments that differ between database kinds. The public static arrays are lookup
 * tables of function names, concatenation symbols and column type names, read by position. The
 * instance methods switch on the DbKind fixed at construction, which is either passed in or
 * derived from a connection string through ExDb.GetDbKind. The switch-based methods handle only
 * Access, SQL Server and Oracle, and throw for any other kind.
 */
using System;
using System.Data.OleDb;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 为ADO.Net 建立SQLServer/Oracle/Access扩充类，其方法适应多DBMS
    /// </summary>
    public class ExSql
    {
        public const string cMSAccessParaPrefix = "@";
        public const string cDefaultParaPrefix = "@";

        public static string[] cSubStrFun = new string[] { "subStr", "mid", "substring", "subStr" };

        /// <summary>
        /// Indexed by TorsaRen.DB.DbKind (WhereNodeStringLen), so it has one entry per kind up to
        /// SQLite, unlike the four-entry arrays below.
        /// </summary>
        public static string[] cStrLengthFun = new string[] { "length", "len", "len", "length", "length", "length" };
        public static string[] cStrLinkSymbol = new string[] { "+", "+", "+", "||" };

        public static string[] cBlobFieldName = new string[] { "blob", "memo", "blob", "blob" };
        public static string[] cDateTimeFieldName = new string[] { "dateTime", "dateTime", "dateTime", "date" };
        public static string[] cVarCharFieldName = new string[] { "varChar", "varChar", "varChar", "varChar2" };
        public static string[] cLengthFunName = new string[] { "Length", "Len", "Length", "Length" };

        /// <summary>
        /// Returns " Top n " with spaces on both sides so it can be spliced between SELECT and the
        /// column list; for example 5 gives " Top 5 ", while 0 or a negative value gives "" and
        /// adds no row limit.
        /// </summary>
        public static string GetTopSQLStr(int value)
        {
            if (value > 0)
                return " Top " + value + " ";
            else
                return "";
        }

        protected DbKind _DBKind;

        /// <summary>
        /// dateStr is inserted as given. For Oracle the text must already match the yyyy-mm-dd mask
        /// passed to to_Date, or the conversion fails on the server.
        /// </summary>
        public string GetToDateSql(string dateStr)
        {
            switch (_DBKind)
            {
                case DbKind.MicrosoftAccess:
                    return "#" + dateStr + "#";
                case DbKind.MicrosoftSqlServer:
                    return "'" + dateStr + "'";
                case DbKind.Oracle:
                    return "to_Date(\"" + dateStr + "\", \"yyyy-mm-dd\")";
                default:
                    throw new Exception("类型错误：" + _DBKind);
            }
        }

        /// <summary>
        /// The DateTime is concatenated through its default ToString, so the text inside the
        /// delimiters follows the current culture's date format, not the yyyy-mm-dd mask used in
        /// the Oracle branch.
        /// </summary>
        public string GetToDateSql(DateTime date)
        {
            switch (_DBKind)
            {
                case DbKind.MicrosoftAccess:
                    return "#" + date + "#";
                case DbKind.MicrosoftSqlServer:
                    return "'" + date + "'";
                case DbKind.Oracle:
                    return "to_Date(\"" + date + "\", \"yyyy-mm-dd\")";
                default:
                    throw new Exception("类型错误：" + _DBKind);
            }
        }

        /// <summary>
        /// Wraps a column name in a date-to-text conversion: Access uses cDate, SQL Server uses
        /// convert style 120 (yyyy-mm-dd hh:mi:ss), and Oracle uses to_char with a date-only mask.
        /// </summary>
        public string getDateTimeToStrSql(string dateTimeFieldName)
        {
            switch (_DBKind)
            {
                case DbKind.MicrosoftAccess:
                    return "cDate(" + dateTimeFieldName + ")";
                case DbKind.MicrosoftSqlServer:
                    return "convert(varchar, " + dateTimeFieldName + ", 120)";
                case DbKind.Oracle:
                    return "to_char(" + dateTimeFieldName + ", \"yyyy-mm-dd\")";
                default:
                    throw new Exception("类型错误：" + _DBKind);
            }
        }

        public DbKind DBKind
        {
            get { return _DBKind; }
        }

        public ExSql(DbKind DBKind)
        {
            this._DBKind = DBKind;
        }

        /// <summary>
        /// The kind is resolved once here, so every later call on this instance uses the dialect
        /// found in this connection string.
        /// </summary>
        public ExSql(string connStr)
        {
            this._DBKind = ExDb.GetDbKind(connStr);
        }
    }
}
