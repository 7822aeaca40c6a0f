/*
 * Opens, tests and closes SQL Server connections built from a connection string that is fixed at
 * construction, and lists the user tables in that database. Each call creates its own
 * SqlConnection. OpenConn hands back an already opened connection, which the caller should return
 * through CloseConn. TestDb and ListTableNames open and close their own connections.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 提供对SqlServer数据库的连接
    /// </summary>
    public class DbConnProviderImpl_MSSQLServer : IDbConnProvider
    {
        protected string ConnStr { get; private set; }

        public DbConnProviderImpl_MSSQLServer(string connStr)
        {
            ConnStr = connStr;
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns>true表示连接成功，false表示失败</returns>
        public bool TestDb()
        {
            // Any failure, including a malformed connection string rejected by the SqlConnection
            // constructor, is reported as false instead of being thrown.
            try
            {
                IDbConnection conn = new SqlConnection(ConnStr);
                conn.Open();
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region IDbConnProvider 成员

        public string GetConnStr()
        {
            return ConnStr;
        }

        public DbKind DBKind
        {
            get { return DbKind.MicrosoftSqlServer; }
        }

        /// <summary>
        /// Opening failures propagate to the caller, unlike TestDb.
        /// </summary>
        public IDbConnection OpenConn()
        {
            SqlConnection conn = new SqlConnection(this.ConnStr);
            conn.Open();
            return conn;
        }

        public void CloseConn(IDbConnection conn)
        {
            conn.Close();
        }

        public IList<string> ListTableNames()
        {
            List<string> il = new List<string>();
            
            SqlConnection conn = new SqlConnection(this.ConnStr);

            // xtype 'U' selects user tables, and the IsMSShipped filter drops tables that ship
            // with SQL Server itself.
            string sql = "SELECT OBJECT_NAME (id) FROM sysobjects WHERE xtype = 'U' AND OBJECTPROPERTY (id, 'IsMSShipped') = 0";

            try
            {
                conn.Open();
                SqlCommand Cmd = new SqlCommand(sql, conn);
                IDataReader reader = Cmd.ExecuteReader();//得到表名

                while (reader.Read())
                {
                    il.Add(reader.GetString(0));
                }
                return il;
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion
    }
}
