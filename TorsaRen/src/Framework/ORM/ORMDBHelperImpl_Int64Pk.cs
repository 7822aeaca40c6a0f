/*
 * Implements IDbHelper by forwarding every call to an ORMDbHelperImpl built from the given
 * connection provider. Before forwarding, the Add, Delete and Update methods for single values and
 * lists check the named primary key. The key property is looked up on T by name through
 * reflection, and a missing or non-long property makes the checks pass silently. Add needs the key
 * to be 0, while Delete and Update need it to be nonzero. The checks are Conditional("DEBUG"), so
 * without DEBUG defined their calls are compiled out and every method only forwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.Framework.ORM
{
    /// <summary>
    /// 主键为Int64自增字段的ORM数据访问实现，调试时检查主键取值
    /// </summary>
    public class ORMDBHelperImpl_Int64Pk : IDbHelper
    {
        public ORMDBHelperImpl_Int64Pk(IDbConnProvider connProvider, string pkIdName)
        {
            DbHelper = new ORMDbHelperImpl(connProvider);
            PkIdName = pkIdName;
        }

        private ORMDbHelperImpl DbHelper { get; set; }

        /// <summary>
        /// 主键属性名
        /// </summary>
        private string PkIdName { get; set; }

        public IOrmPlanar<T> GetORM<T>() where T : class, new()
        {
            return DbHelper.GetORM<T>();
        }

        /// <summary>
        /// 获取主键值，主键不是Int64类型时返回null
        /// </summary>
        private long? GetAutoIdValue<T>(T value)
        {
            // GetProperty matches a public property by exact, case-sensitive name. Only a property
            // of type long qualifies: long? or int return null, so those types are never checked.
            PropertyInfo pkProperty = typeof(T).GetProperty(PkIdName);
            if (pkProperty != null && pkProperty.PropertyType == typeof(long))
                return (long)pkProperty.GetValue(value, null);
            else
                return null;
        }

        /// <summary>
        /// Calls to this method, including evaluation of their arguments, are removed from builds
        /// that do not define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckAddValue<T>(T value)
        {
            Debug.Assert(value != null);
            long? idValue = this.GetAutoIdValue(value);
            // Example: Id 0 passes; Id 5 throws before anything reaches the database; a type with
            // no Id property yields null and passes.
            if (idValue.HasValue && idValue.Value != 0L)
                throw new Exception("Add方法必须" + PkIdName + "等于0！");
        }

        [Conditional("DEBUG")]
        private void CheckDeleteModifyValue<T>(T value)
        {
            Debug.Assert(value != null);
            long? idValue = this.GetAutoIdValue(value);
            // The reverse of CheckAddValue: a key of 0 is rejected, because it cannot identify an
            // existing row.
            if (idValue.HasValue && idValue.Value == 0L)
                throw new Exception("Delete/Modify方法必须" + PkIdName + "不等于0！");
        }

        public KeyValuePair<bool, string> Add<T>(T value) where T : class, new()
        {
            this.CheckAddValue(value);
            return DbHelper.Add<T>(value);
        }

        public KeyValuePair<int, string> Add_List<T>(IList<T> values) where T : class, new()
        {
            // A null or empty list skips the checks and is handed to the wrapped helper as it is.
            if (values != null && values.Count > 0)
            {
                foreach (T item in values)
                    this.CheckAddValue(item);
            }
            // Every item is checked before the list is forwarded, so one bad key throws before any
            // row is written.
            return DbHelper.Add_List<T>(values);
        }

        public bool Delete<T>(T value) where T : class, new()
        {
            this.CheckDeleteModifyValue(value);
            return DbHelper.Delete<T>(value);
        }

        public int Delete_List<T>(IList<T> values) where T : class, new()
        {
            if (values != null && values.Count > 0)
            {
                foreach (T item in values)
                    this.CheckDeleteModifyValue(item);
            }
            return DbHelper.Delete_List<T>(values);
        }

        /// <summary>
        /// Condition-based operations have no entity key to check and forward directly.
        /// </summary>
        public int Delete_Where<T>(WhereList where) where T : class, new()
        {
            return DbHelper.Delete_Where<T>(where);
        }

        public KeyValuePair<bool, string> Update<T>(T value, params string[] properties) where T : class, new()
        {
            this.CheckDeleteModifyValue(value);
            return DbHelper.Update<T>(value, properties);
        }

        public KeyValuePair<int, string> Update_List<T>(IList<T> values, params string[] properties) where T : class, new()
        {
            if (values != null && values.Count > 0)
            {
                foreach (T item in values)
                    this.CheckDeleteModifyValue(item);
            }
            return DbHelper.Update_List<T>(values, properties);
        }

        public T Get<T>(object id) where T : class, new()
        {
            return DbHelper.Get<T>(id);
        }

        public T Get_Where<T>(WhereList where, IList<OrderNode> order) where T : class, new()
        {
            return DbHelper.Get_Where<T>(where, order);
        }

        public int GetCount<T>(WhereList where) where T : class, new()
        {
            return DbHelper.GetCount<T>(where);
        }

        public object GetMax<T>(string propretyName, WhereList where) where T : class, new()
        {
            return DbHelper.GetMax<T>(propretyName, where);
        }

        public IList<T> Query<T>(WhereList where) where T : class, new()
        {
            return DbHelper.Query<T>(where);
        }

        public IList<T> Query<T>(WhereList where, IList<OrderNode> order) where T : class, new()
        {
            return DbHelper.Query<T>(where, order);
        }

        public IList<T> Query_Property<T>(WhereList where, IList<OrderNode> order, params string[] propertis) where T : class, new()
        {
            return DbHelper.Query_Property<T>(where, order, propertis);
        }

        public IList<T> Query_Paging<T>(WhereList where, IList<OrderNode> order, int pageIndex, int pageSize) where T : class, new()
        {
            return DbHelper.Query_Paging<T>(where, order, pageIndex, pageSize);
        }

        public KeyValuePair<int, string> Update_Where<T>(WhereList where, params KeyValue<string, object>[] propertyValueList) where T : class, new()
        {
            return DbHelper.Update_Where<T>(where, propertyValueList);
        }

        public IList<T> SQLQuery<T>(string sql, params KeyValue<string, object>[] Paras) where T : class, new()
        {
            return DbHelper.SQLQuery<T>(sql, Paras);
        }
    }
}
