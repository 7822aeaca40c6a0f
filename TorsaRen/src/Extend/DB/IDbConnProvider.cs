using System.Data;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DbKind
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// Ole Access
        /// </summary>
        MicrosoftAccess = 1,
        /// <summary>
        /// SqlServer
        /// </summary>
        MicrosoftSqlServer = 2,
        /// <summary>
        /// Oracle
        /// </summary>
        Oracle = 3,
        /// <summary>
        /// Odbc
        /// </summary>
        Odbc = 4,
    }

    /// <summary>
    /// 数据库连接提供者
    /// 这是一个抽象接口
    /// </summary>
    public interface IDbConnProvider
    {
        /// <summary>
        /// 测试数据是否可用
        /// </summary>
        /// <returns></returns>
        bool TestDb();

        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <returns></returns>
        string GetConnStr();

        /// <summary>
        /// 获取数据库连接类型
        /// </summary>
        DbKind DBKind { get; }

        /// <summary>
        /// 建立与特定数据源的连接
        /// </summary>
        /// <returns></returns>
        IDbConnection OpenConn();

        /// <summary>
        /// 释放与数据库的连接
        /// </summary>
        void CloseConn(IDbConnection conn);
    }
}
