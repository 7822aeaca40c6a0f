using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课的活动实体类，对应的数据库表：TXK_LessonAct
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_LessonAct", FieldDefaultPrefix = "F")]
    public class EnXK_LessonAct : ISlnEntity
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
        /// 课Id
        /// </summary>
        [OrmValue()]
        public long LessonId { get; set; }
        /// <summary>
        /// 排课时间格子Id
        /// </summary>
        [OrmValue()]
        public long ScheduleCellId { get; set; }
    }
}
