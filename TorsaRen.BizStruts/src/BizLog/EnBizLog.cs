/*
 * ORM entity for one business log row, filled by BizLogMngImpl.CreateLog. It records who acted
 * (customer and user), from which client, which event from T's constant tree, whether it
 * succeeded, and which business record it concerned. Index is set on CustomerId and BizEventTime,
 * and BizEventTime with AutoId is the sort order used by BizLogAppenderImpl_Orm.
 */
using System;
using System.Dynamic;

using TorsaRen.Framework.ORM;

namespace TorsaRen.BizStruts.BizLog
{
    [OrmEntity(FieldDefaultPrefix = "F")]
    public class EnBizLog
    {
        /// <summary>
        /// Primary key; BizLogAppenderImpl_Orm also sorts by it to break ties between equal event
        /// times.
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 生成该条日志的客户端程序
        /// </summary>
        [OrmValue(Title = "记录者")]
        public string Recorder { get; set; }

        /// <summary>
        /// 操事件的客户Id
        /// </summary>
        [OrmValue(Title = "客户Id", Index = true)]
        public string CustomerId { get; set; }

        /// <summary>
        /// 操业务事件的客户类型
        /// </summary>
        [OrmValue(Title = "客户类型")]
        public string CustomerKind { get; set; }

        /// <summary>
        /// 操业务事件的客户名
        /// </summary>
        [OrmValue(Title = "客户名", Size = 200)]
        public string CustomerName { get; set; }

        /// <summary>
        /// 操业务事件的用户Id
        /// </summary>
        [OrmValue(Title = "用户Id")]
        public string UserId { get; set; }

        /// <summary>
        /// 操业务事件的用户类型
        /// </summary>
        [OrmValue(Title = "用户类型")]
        public string UserKind { get; set; }

        /// <summary>
        /// 操业务事件的用户名
        /// </summary>
        [OrmValue(Title = "用户名", Size = 200)]
        public string UserName { get; set; }

        /// <summary>
        /// 操业务事件的用户登录名
        /// </summary>
        [OrmValue(Title = "用户登录名")]
        public string UserLoginId { get; set; }


        /// <summary>
        /// 业务事件发生时间
        /// </summary>
        [OrmValue(Title = "事件发生时间", Index = true)]
        public DateTime BizEventTime { get; set; }
        /// <summary>
        /// 操发生业务事件客户端程序
        /// </summary>
        [OrmValue(Title = "客户端", Size = 200)]
        public string ClientApp { get; set; }
        /// <summary>
        /// 操发生业务事件客户端IP
        /// </summary>
        [OrmValue(Title = "客户端IP", Size = 50)]
        public string ClientIP { get; set; }

        /// <summary>
        /// 操发生业务事件客户端HostName
        /// </summary>
        [OrmValue(Title = "客户端HostName", Size = 50)]
        public string ClientHostName { get; set; }

        /// <summary>
        /// 操发生业务事件客户端OS
        /// </summary>
        [OrmValue(Title = "客户端OS", Size = 50)]
        public string ClientOS { get; set; }

        /// <summary>
        /// 是否成功事件
        /// </summary>
        [OrmValue(Title = "成功")]
        public bool IsSuccessfulEvent { get; set; }
       
        /// <summary>
        /// 业务事件Id
        /// </summary>
        [OrmValue(Title = "事件Id")]
        public int BizEventId { get; set; }

        /// <summary>
        /// 业务事件名
        /// </summary>
        [OrmValue(Title = "事件名称")]
        public string BizEventName { get; set; }

        /// <summary>
        /// Free-form text from WriteLog's eventContent, null when the shorter overload is used; it
        /// is the only column marked String_Maxsize.
        /// </summary>
        [OrmValue(Title = "事件内容", ValueKind = OrmValueKind.String_Maxsize)]
        public string BizEventContent { get; set; }

        /// <summary>
        /// 业务事件的业务数据类型
        /// </summary>
        [OrmValue(Title = "业务数据类型")]
        public string BizDataType { get; set; }

        /// <summary>
        /// 业务事件的业务数据类型Id
        /// </summary>
        [OrmValue(Title = "业务数据Id", Size = 200)]
        public string BizDataId { get; set; }

        /// <summary>
        /// Shallow copy; DateTime is a value type and strings are immutable, so the copy is
        /// independent.
        /// </summary>
        public EnBizLog Clone()
        {
            return this.MemberwiseClone() as EnBizLog;
        }
    }
}
