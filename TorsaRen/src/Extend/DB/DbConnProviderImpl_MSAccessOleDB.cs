/*
 * OledbXlsSheetInfo is a plain holder for one table's schema details, and nothing here fills it.
 * DbConnProviderImpl_MSAccessOleDB wraps one OleDbConnection built from the given connection
 * string. OpenConn opens that connection only when it is not already open and counts the calls.
 * CloseConn closes it only after many opens, while Close and Dispose close it every time.
 * ListTableNames reads table names from the OLE DB schema.
 */
using System.Data;
using System.Data.OleDb;

namespace TorsaRen.Extend.DB
{
    ///   <summary>     
    ///   OleDb数据获取操作类     
    ///   </summary>     
    public class OledbXlsSheetInfo
    {
        /// <summary>
        /// The property names match the columns of the OLE DB Tables schema rowset; the strings
        /// start as null and the two dates start as DateTime.MinValue.
        /// </summary>
        private string _table_catalog = null;
        public string TABLE_CATALOG
        {
            get { return _table_catalog; }
            set { _table_catalog = value; }
        }
        private string _table_schema = null;
        public string TABLE_SCHEMA
        {
            get { return _table_schema; }
            set { _table_schema = value; }
        }
        private string _table_name = null;
        public string TABLE_NAME
        {
            get { return _table_name; }
            set { _table_name = value; }
        }
        private string _table_type = null;
        public string TABLE_TYPE
        {
            get { return _table_type; }
            set { _table_type = value; }
        }
        private string _table_guid = null;
        public string TABLE_GUID
        {
            get { return _table_guid; }
            set { _table_guid = value; }
        }
        private string _description = null;
        public string DESCRIPTION
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _table_propid = null;
        public string TABLE_PROPID
        {
            get { return _table_propid; }
            set { _table_propid = value; }
        }
        private System.DateTime _date_created;
        public System.DateTime DATE_CREATED
        {
            get { return _date_created; }
            set { _date_created = value; }
        }
        private System.DateTime _date_modified;
        public System.DateTime DATE_MODIFIED
        {
            get { return _date_modified; }
            set { _date_modified = value; }
        }
    }

    public class DbConnProviderImpl_MSAccessOleDB : IDbConnProvider, System.IDisposable
    {
        /// <summary>
        /// The {0} placeholder takes the Data Source file path.
        /// </summary>
        public static string ConnStr_JetOLEDB4 =
            "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Mode=ReadWrite|Share Deny None;Persist Security Info=True";

        /// <summary>
        /// Every OpenConn caller gets this same connection object.
        /// </summary>
        private OleDbConnection Conn;

        public DbConnProviderImpl_MSAccessOleDB(string connStr)
        {
            Conn = new OleDbConnection(connStr);
        }

        /// <summary>
        /// Returns true without touching the connection.
        /// </summary>
        public bool TestDb()
        {
            return true;
        }
        public string GetConnStr()
        {
            return Conn.ConnectionString;
        }

        public DbKind DBKind { get { return DbKind.MicrosoftAccess; } }

        public void Close(object sender, System.EventArgs e)
        {
            Conn.Close();
        }

        /// <summary>
        /// Is set to 0 whenever the connection is actually opened and then counts up, so the first
        /// OpenConn leaves it at 1.
        /// </summary>
        int OpenCount = 0;
        IDbConnection IDbConnProvider.OpenConn()
        {
            if (Conn.State != ConnectionState.Open) {
                Conn.Open();
                OpenCount = 0;
            }
            OpenCount += 1;
            return Conn;
        }

        /// <summary>
        /// The conn argument is ignored and the counter is never reset here. After 101 OpenConn
        /// calls, this closes the connection, and the next OpenConn reopens it and sets the count
        /// back to 1.
        /// </summary>
        public void CloseConn(IDbConnection conn)
        {
            if (OpenCount > 100)
                Conn.Close();
        }

        public void Dispose()
        {
            Conn.Close();
        }

        /// <summary>
        /// Opens the connection if needed and leaves it open afterwards.
        /// </summary>
        public System.Collections.Generic.IList<string> ListTableNames()
        {
            var lst = new System.Collections.Generic.List<string>();
            if (Conn.State != ConnectionState.Open)
                Conn.Open();
            var dt = Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            var rs = dt.Select();
            foreach (var r in rs) {
                // Skips any name that contains "MSys" anywhere, not only at the start.
                if (r["TABLE_NAME"].ToString().Contains("MSys") == false)
                    lst.Add(r["TABLE_NAME"].ToString());
            }
            return lst;
        }
    }
}
