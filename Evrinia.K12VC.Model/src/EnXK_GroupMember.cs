using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课组成员实体类，对应的数据库表：TXK_GroupMember
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_GroupMember", FieldDefaultPrefix = "F")]
    public class EnXK_GroupMember : ISlnEntity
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
        /// 实体类型名称
        /// </summary>
        [OrmValue()]
        public string EntityTypeName { get; set; }
        /// <summary>
        /// 实体Id
        /// </summary>
        [OrmValue()]
        public long EntityId { get; set; }
    }
}
