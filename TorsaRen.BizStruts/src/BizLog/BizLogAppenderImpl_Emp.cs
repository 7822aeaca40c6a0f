/*
 * Null-object IBizLogAppender: every write, update and delete is dropped and every query comes
 * back empty, so a BizLogMngImpl built on it runs without storing any log.
 */
using System.Collections.Generic;
using System.Dynamic;

using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Log;
using TorsaRen.Extend;

namespace TorsaRen.BizStruts.BizLog
{
    /// <summary>
    /// 空实现，不记录事件
    /// </summary>
    public class BizLogAppenderImpl_Emp : IBizLogAppender
    {
        public void WriteLog(EnBizLog log)
        {
        }

        public IList<EnBizLog> QueryLog(WhereList where)
        {
            // Returns a fresh empty list on each call rather than null, so callers can enumerate
            // the result without checks.
            return new List<EnBizLog>();
        }

        public void DeleteLog(IList<EnBizLog> values)
        {
        }

        public int DeleteLog_Where(WhereList where)
        {
            return 0;
        }

        public KeyValuePair<int, string> Update_Where(WhereList where, params KeyValue<string, object>[] propertyNameValueList)
        {
            // Zero rows affected and a null message.
            return new KeyValuePair<int, string>(0, null);
        }

        public KeyValue<int, IList<EnBizLog>> QueryBizLog_Paging(WhereListPager where)
        {
            // Total count zero with an empty page.
            return new KeyValue<int, IList<EnBizLog>>(0, new List<EnBizLog>());
        }
    }
}
