/*
 * IBizLogAppender that stores EnBizLog rows in one named database table through
 * OrmPlanar<EnBizLog>. The constructor fixes the table, so each instance reads and writes a single
 * table. Every other member forwards to the ORM, and both query methods sort by event time and
 * then AutoId.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

using TorsaRen.DB;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Log;
using TorsaRen.Framework.ORM;

namespace TorsaRen.BizStruts.BizLog
{
    public class BizLogAppenderImpl_Orm : IBizLogAppender
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bizLogTableName">写入业务日志表名，如果为空则抛异常</param>
        public BizLogAppenderImpl_Orm(IDbConnProvider connProvider, string bizLogTableName)
        {
            // Trimmed first, so a name made only of spaces is rejected as empty.
            bizLogTableName = bizLogTableName.SafeTrim();
            if (string.IsNullOrEmpty(bizLogTableName))
                throw new Exception(this.GetType().Name + "构造函数必须指定非空的bizLogTableName");

            OrmConfig ormConfig = new OrmConfig() { TableName = bizLogTableName };
            this.Orm = new OrmPlanar<EnBizLog>(connProvider, ormConfig, null, new OrmLogger(null, null));
        }

        protected OrmPlanar<EnBizLog> Orm
        {
            get;
            set;
        }

        /// <summary>
        /// Table creation is kept out of the constructor, so building an appender never touches the
        /// schema; the caller decides when to call this.
        /// </summary>
        public void TryCreateTable()
        {
            this.Orm.TryCreateTable(null);
        }

        public void WriteLog(EnBizLog value)
        {
            this.Orm.Add(value);
        }

        public  IList<EnBizLog> QueryLog(WhereList where)
        {
            // AutoId as the second key breaks ties between logs with the same BizEventTime, so the
            // order is stable.
            return this.Orm.Query(where, new List<OrderNode> { new OrderNode("BizEventTime", true), new OrderNode("AutoId", true) });
        }

        public KeyValue<int, IList<EnBizLog>> QueryBizLog_Paging(WhereListPager where)
        {
            IList<EnBizLog> list = this.Orm.Query_Paging(where, new List<OrderNode> { new OrderNode("BizEventTime", true), new OrderNode("AutoId", true) });
            // The count uses the filter alone, not the page, so it is the total of all matching
            // rows. It is a separate query, so rows written between the two calls can make it
            // disagree with the page.
            int totalCount = this.Orm.GetCount(where.WhereValue);
            return new KeyValue<int, IList<EnBizLog>>(totalCount, list);
        }

        public void DeleteLog(IList<EnBizLog> values)
        {
            this.Orm.Delete_List(values);
        }

        public int DeleteLog_Where(WhereList where)
        {
            return this.Orm.Delete_Where(where);
        }

        public KeyValuePair<int, string> Update_Where(WhereList where, params KeyValue<string, object>[] propertyNameValueList)
        {
            return this.Orm.Update_Where(where, propertyNameValueList);
        }
    }

}
