using System;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// One progress report from an engine about a single duty.
    /// </summary>
    public class DcDutyProgress
    {
        /// <summary>
        /// 任务标识
        /// </summary>
        public Guid DutyId { get; set; }

        /// <summary>
        /// 引擎信息
        /// </summary>
        public DcEngineInfo EngineInfo { get; set; }

        /// <summary>
        /// 进展状态，不会太多，采用json
        /// </summary>
        public string ProgressText { get; set; }
    }
}
