using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 常用单表操作
    /// </summary>
    public interface IDbHelper
    {
        #region 基础

        /// <summary>
        /// 添加值
        /// 注意：即使不成功，Id属性值也可能被赋值。
        /// </summary>
        KeyValuePair<bool, string> Add<T>(T value)
            where T: class,new();

        /// <summary>
        /// 批量添加值
        /// 注意：即使不成功，Id属性值也可能被赋值。
        /// </summary>
        KeyValuePair<int, string> Add_List<T>(IList<T> values)
            where T: class,new();

        /// <summary>
        ///  删除
        /// </summary>
        bool Delete<T>(T value)
            where T: class,new();

        /// <summary>
        ///  批量删除
        /// </summary>
        int Delete_List<T>(IList<T> values)
            where T: class,new();

        /// <summary>
        /// 根据条件批量删除
        /// </summary>
        int Delete_Where<T>(WhereList where)
            where T : class, new();

        /// <summary>
        /// 更改
        /// </summary>
        KeyValuePair<bool, string> Update<T>(T value, params string[] properties)
            where T: class,new();

        /// <summary>
        /// 批量更改
        /// </summary>
        KeyValuePair<int, string> Update_List<T>(IList<T> values, params string[] properties)
            where T: class,new();

        /// <summary>
        /// 根据条件批量更改
        /// </summary>
        KeyValuePair<int, string> Update_Where<T>(WhereList where, params KeyValue<string, object>[] Paras)
            where T : class, new();
        #endregion

        #region 查询

        /// <summary>
        /// 获取值
        /// </summary>
        T Get<T>(object id)
            where T: class,new();

        /// <summary>
        /// 获取值
        /// </summary>
        T Get_Where<T>(WhereList where, IList<OrderNode> order)
            where T: class,new();

        /// <summary>
        /// 获取总记录数
        /// </summary>
        int GetCount<T>(WhereList where)
            where T: class,new();

        /// <summary>
        /// 获取最大值
        /// </summary>
        object GetMax<T>(string propretyName, WhereList where)
            where T: class,new();

        /// <summary>
        /// 获取列表
        /// </summary>
        IList<T> Query<T>(WhereList where)
            where T: class,new();

        /// <summary>
        /// 获取列表
        /// </summary>
        IList<T> Query<T>(WhereList where, IList<OrderNode> order)
            where T: class,new();

        /// <summary>
        /// 获取列表
        /// </summary>
        IList<T> Query_Property<T>(WhereList where, IList<OrderNode> order, params string[] propertis)
            where T: class,new();

        /// <summary>
        /// 获取分页列表
        /// </summary>
        IList<T> Query_Paging<T>(WhereList where, IList<OrderNode> order, int pageIndex, int pageSize)
            where T: class,new();
        /// <summary>
        /// SQL语句查询
        /// </summary>
        IList<T> SQLQuery<T>(string sql, params KeyValue<string,object>[] Paras)
            where T : class, new();
        #endregion
    }
}
