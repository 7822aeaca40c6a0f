/*
 * Defines storage for business log entries: single writes, deletion by list or by condition,
 * condition-based updates from property name and value pairs, and plain or paged queries.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.BizStruts.BizLog
{
    public interface IBizLogAppender
    {
        void WriteLog(EnBizLog log);
        void DeleteLog(IList<EnBizLog> values);
        int DeleteLog_Where(WhereList where);
        KeyValuePair<int, string> Update_Where(WhereList where, params KeyValue<string,object>[] propertyNameValueList);

        IList<EnBizLog> QueryLog(WhereList where);
        KeyValue<int, IList<EnBizLog>> QueryBizLog_Paging(WhereListPager where);

    }
}
