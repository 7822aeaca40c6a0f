using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 学生实体类，对应的数据库表：TXK_Student
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_Student", FieldDefaultPrefix = "F")]
    public class EnXK_Student : ISlnEntity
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
        /// 所属行政班Id
        /// </summary>
        [OrmValue()]
        public long SquadId { get; set; }
        /// <summary>
        /// 报名号
        /// </summary>
        [OrmValue()]
        public string RegisterId { get; set; }
        /// <summary>
        /// 短报名号
        /// </summary>
        [OrmValue()]
        public string RegisterId_Short { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [OrmValue(Title = "名称", Index = true, Width = 150, Size = 40)]
        public string Name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue()]
        public string Remark { get; set; }
        /// <summary>
        /// 质量不合格
        /// </summary>
        [OrmValue()]
        public bool IsInvalid { get; set; }
    }
}
