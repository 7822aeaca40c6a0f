using System;
using System.Collections.Generic;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 评价引擎结果数据
    /// </summary>
    public class DcPJKResult
    {
        /// <summary>
        /// 评价任务标识
        /// </summary>
        public Guid DutyId { get; set; }

        /// <summary>
        /// 引擎信息
        /// </summary>
        public DcEngineInfo EngineInfo { get; set; }
       
        /// <summary>
        /// 考试学生状态
        /// </summary>
        public List<JKStudentExam> ExamList { get; set; }
    }
}
