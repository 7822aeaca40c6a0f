using System;
using System.Data.Common;
namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// Unknown is declared first, so it is the zero value and default(DbCrud) yields Unknown.
    /// </summary>
    public enum DbCrud { Unknown, Create, Delete, Update, Retrieve }
    /// <summary>
    /// DB语言描述接口
    /// <para>用来屏蔽不同数据库在语法上的区别</para>
    /// </summary>
    public interface IDbDialect
    {
        /// <summary>
        /// 获得DB类型
        /// </summary>
        DbKind Kind { get; }

        /// <summary>
        /// 参数前缀
        /// </summary>
        string ParaPrefix { get; }

        /// <summary>
        /// 获得DB对应的类型描述
        /// </summary>
        /// <param name="pt">类型</param>
        /// <param name="stringValueSize">如果类型为string,那么需指定值需大小(不超过255,0表示不限制大小)</param>
        /// <returns>返回相应的关键词</returns>
        string GetDBDataTypeString(Type pt, int stringValueSize);
    }
}
