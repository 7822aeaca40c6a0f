using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 常用数据操作
    /// </summary>
    public interface IDbAccess
    {
        /// <summary>
        /// 数据连接串
        /// </summary>
        /// <returns></returns>
        string GetConnStr();

        /// <summary>
        /// 执行无返回SQL语句
        /// </summary>
        void ExecuteNonQuery(string Sql, params KeyValue<string, object>[] Paras);
        /// <summary>
        /// 执行带返回SQL语句，该语句必须有返回内容.返回一个结果集的第一行第一列值。
        /// </summary>
        object ExecuteScalar(string Sql, params KeyValue<string, object>[] Paras);

        /// <summary>
        /// 执行插入语句,并立即返回自增编号
        /// 警告：
        /// 1. 请使用 @IdValue 参数保存返回值。
        /// 例如：insert into Blog (Title,Content) values (@Title,@Content);set @IdValue=SCOPE_IDENTITY();
        /// 2. 语句中使用小写sql保留字可能会导致此返回值不准确
        /// </summary>
        object InsertAndReturnId_MS(string InsertSql, params KeyValue<string, object>[] Paras);

        /// <summary>
        /// 遍历数据执行每项
        /// </summary>
        IEnumerable<IDataReader> EachRows(string Sql, params KeyValue<string, object>[] Paras);
    }
}
