/*
 * Front end for business logs: callers pass a user, the data they acted on and an event id, and
 * CreateLog turns these into an EnBizLog that the injected IBizLogAppender stores. Event ids are
 * constants defined in T, and their display name is looked up in the constant tree built from T.
 * Queries, deletes and updates go to the appender unchanged, so swapping BizLogAppenderImpl_Orm
 * for BizLogAppenderImpl_Emp changes where logs go without touching callers.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Log;

namespace TorsaRen.BizStruts.BizLog
{
    /// <summary>
    /// 业务日志客户端管理类
    /// </summary>
    /// <typeparam name="T">定义了业务事件Id的类型, 该类必须包含由常量值的Id的公共属性或字段, 且支持树形层次结构</typeparam>
    public class BizLogMngImpl<T> : IBizLogMng where T: class
    {
        /// <summary>
        /// Neither argument is checked; a null appender fails only on the first call that uses it.
        /// </summary>
        public BizLogMngImpl(IBizLogAppender appender, string recorder)
        {
            this.Appender = appender;
            this.Recorder = recorder;
        }

        public IBizLogAppender Appender
        {
            get;
            private set;
        }

        /// <summary>
        /// 记录者
        /// </summary>
        public string Recorder
        {
            get;
            private set;
        }

        public void WriteLog(IUser4Log user, string bizDataTypeName, string bizDataId, int eventId, bool isSuccessfulEvent, string eventContent)
        {
            this.Appender.WriteLog(this.CreateLog(user, bizDataTypeName, bizDataId, eventId, isSuccessfulEvent, eventContent));
        }

        public void WriteLog(IUser4Log user, string bizDataTypeName, string bizDataId, int eventId)
        {
            // Shorthand for a successful event with no content text.
            this.WriteLog(user, bizDataTypeName, bizDataId, eventId, true, null);
        }

        private EnBizLog CreateLog(IUser4Log user, string bizDataTypeName, string bizDataId, int eventId, bool isSuccessfulEvent, string eventContent)
        {
            EnBizLog bizLog = new EnBizLog();

            // With a null user every customer, user and client field stays null, and the log is
            // still written.
            if (user != null)
            {
                bizLog.CustomerId = user.CustomerId;
                bizLog.CustomerKind = user.CustomerKind;
                bizLog.CustomerName = user.CustomerName;
                bizLog.UserId = user.UserId;
                bizLog.UserKind = user.UserKind;
                bizLog.UserName = user.UserName;
                bizLog.UserLoginId = user.UserLoginId;
                // Client app, IP, host name and OS are filled only for users that also implement
                // IUser4LogByNet.
                if (user is IUser4LogByNet)
                {
                    IUser4LogByNet user_net = user as IUser4LogByNet;
                    bizLog.ClientApp = user_net.ClientApp;
                    bizLog.ClientIP = user_net.ClientIP;
                    bizLog.ClientHostName = user_net.ClientHostName;
                    bizLog.ClientOS = user_net.ClientOS;
                }
            }

            bizLog.Recorder = this.Recorder;
            // Local machine time, taken when the log is built rather than when the appender stores
            // it.
            bizLog.BizEventTime = DateTime.Now;
            bizLog.BizEventId = eventId;
            bizLog.IsSuccessfulEvent = isSuccessfulEvent;

            // If eventId is not a constant in T's tree, BizEventName stays null but the id is
            // still recorded.
            ConstTreeNode ctn = ConstTreeBuilder.GetTreeNode(typeof(T), eventId);
            if (ctn != null)
                bizLog.BizEventName = ctn.Text;

            bizLog.BizEventContent = eventContent;
            bizLog.BizDataType = bizDataTypeName;
            bizLog.BizDataId = bizDataId;
            return bizLog;
        }

        public IList<EnBizLog> QueryBizLog(WhereList where)
        {
            return this.Appender.QueryLog(where);
        }

        public void DeleteLog(IList<EnBizLog> values)
        {
            // Checked only in debug builds; in release a null list goes straight to the appender.
            System.Diagnostics.Debug.Assert(values != null);
            this.Appender.DeleteLog(values);
        }

        public IList<EnBizLog> QueryBizLog_BizData(string bizDataTypeName, string bizDataId)
        {
            // Filters on the data type name and the data id together, both matched as strings.
            WhereList where = new WhereList();
            where.Add(new WhereNodeString("BizDataType", bizDataTypeName));
            where.Add(new WhereNodeString("BizDataId", bizDataId));

            return this.Appender.QueryLog(where);
        }

        public void AddLog(EnBizLog value)
        {
            // Stores the caller's log as given; unlike WriteLog it fills no Recorder, time or
            // event name.
            this.Appender.WriteLog(value);
        }

        public int DeleteLog_Where(WhereList where)
        {
            return this.Appender.DeleteLog_Where(where);
        }

        public KeyValuePair<int, string> Update_Where(WhereList where, params KeyValue<string, object>[] propertyNameValueList)
        {
            return this.Appender.Update_Where(where, propertyNameValueList);
        }

        public KeyValue<int, IList<EnBizLog>> QueryBizLog_Paging(WhereListPager where)
        {
           return this.Appender.QueryBizLog_Paging(where);
        }
    }
}
