using System;
using System.Collections.Generic;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 配课结果数据容器
    /// </summary>
    public class DcPKResult
    {
        /// <summary>
        /// 解决方案标识
        /// </summary>
        public Guid SolutionId { get; set; }

        /// <summary>
        /// 头上动作信息集合
        /// </summary>
        public List<PKLessonAct> ActList { get; set; }


    }

}
