using TorsaRen.Extend;
using System;
using System.Collections.Generic;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// FB的计算结果
    /// </summary>
    public class DcFBResult
    {
        /// <summary>
        /// 分班任务标识
        /// </summary>
        public Guid DutyId { get; set; }

        /// <summary>
        /// 引擎信息
        /// </summary>
        public DcEngineInfo EngineInfo { get; set; }

        /// <summary>
        /// 学生分派类别
        /// </summary>
        public List<KeyValue<Guid, int>> StudentSquadList { get; set; }

    }
}
