using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课组实体类，对应的数据库表：TXK_Group
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_Group", FieldDefaultPrefix = "F")]
    public class EnXK_Group : ISlnEntity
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
        /// 名称
        /// </summary>
        [OrmValue(Title = "名称", Index = true, Width = 150, Size = 40)]
        public string Name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue(Title = "备注")]
        public string Remark { get; set; }
        /// <summary>
        /// 获取选课数
        /// </summary>
        public int ExStudentCount { get; set; }
    }
}
