/*
 * Defines the contract callers use for business logs. WriteLog records an event from a user, a
 * business data type name and id and an event id, optionally with a success flag and content,
 * while AddLog takes a ready entry. The delete, update and paged query methods match
 * IBizLogAppender's signatures, and QueryBizLog_BizData selects the entries for one data item.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Log;

namespace TorsaRen.BizStruts.BizLog
{
    public interface IBizLogMng
    {
        void WriteLog(IUser4Log user, string bizDataTypeName, string bizDataId, int eventId);
        void WriteLog(IUser4Log user, string bizDataTypeName, string bizDataId, int eventId, bool isSuccessfulEvent, string eventContent);

        void AddLog(EnBizLog value);
        void DeleteLog(IList<EnBizLog> values);
        int DeleteLog_Where(WhereList where);
        KeyValuePair<int, string> Update_Where(WhereList where, params KeyValue<string, object>[] propertyNameValueList);

        IList<EnBizLog> QueryBizLog(WhereList where);
        IList<EnBizLog> QueryBizLog_BizData(string bizDataTypeName, string bizDataId);
        KeyValue<int, IList<EnBizLog>> QueryBizLog_Paging(WhereListPager where);
    }
}
