using System;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 预排引擎结果数据
    /// </summary>
    public class DcImportScheduleResult
    {
        /// <summary>
        /// 预排任务标识
        /// </summary>
        public Guid DutyId { get; set; }

        /// <summary>
        /// 引擎信息
        /// </summary>
        public DcEngineInfo EngineInfo { get; set; }

    }
}
