using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model {
    /// <summary>
    /// 方案快照信息
    /// </summary>
   public class DtSolutionSnapshot : ISlnEntity
    {
        /// <summary>
        /// 快照信息自动编号
        /// </summary>
        public long AutoId { get; set; }

        /// <summary>
        /// 排课方案自动编号
        /// </summary>
        public long SolutionId { get; set; }

        /// <summary>
        /// 保存时间
        /// </summary>
        [GridBindColumn(Title = "时间")]
        public DateTime SnapshotTime { get; set; }

        /// <summary>
        /// 是否包含日志
        /// </summary>
        [GridBindColumn(Title = "日志")]
        public Boolean IsLogOfRollback { get; set; }

        /// <summary>
        /// 保存进度
        /// </summary>
        [GridBindColumn(Title = "保存数")]
        public int CountOfActModified { get; set; }

        /// <summary>
        /// 快照描述信息
        /// </summary>
        [GridBindColumn(Title = "描述")]
        public string Description { get; set; }

    }
}
