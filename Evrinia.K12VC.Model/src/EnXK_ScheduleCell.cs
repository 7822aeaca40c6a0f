using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 排课时间实体类，对应的数据库表：TXK_ScheduleCell
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_ScheduleCell", FieldDefaultPrefix = "F")]
    public class EnXK_ScheduleCell : ISlnEntity
    {
        /// <summary>
        /// 自增长编号
        /// </summary>
        [OrmPK()]
        public long AutoId { get; set; }
        /// <summary>
        /// 所属解决方案Id
        /// </summary>
        [OrmValue()]
        public long SolutionId { get; set; }
        /// <summary>
        /// 课组Id
        /// </summary>
        [OrmValue()]
        public long GroupId { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public string CellCode { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue()]
        public string Remark { get; set; }
        /// <summary>
        /// 时间值
        /// </summary>
        [OrmValue()]
        public int TimeValue { get; set; }
    }
}
