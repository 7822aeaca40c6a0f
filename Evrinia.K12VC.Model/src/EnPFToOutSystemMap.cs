/*
 * Persistent record linking one entity of this system, named by a type name and a numeric id
 * within a customer account and a schedule solution, to an entity in a named outside system. The
 * OrmEntity attribute ties the class to table TPFToOutSystemMap with field prefix F, OrmPK marks
 * AutoId as the key and OrmValue marks the other mapped columns; ExObject comes from ICstmEntity
 * and carries no ORM attribute.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.ORM;
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 外部系统关联关系
    /// 
    /// 建于 2013.12.13
    /// </summary>
    [Serializable()]
    [OrmEntity(TableName = "TPFToOutSystemMap", FieldDefaultPrefix = "F")]
    public class EnPFToOutSystemMap : ICstmEntity
    {
        #region 数据库字段

        long autoId;
        long customId;
        long solutionId;
        /// <summary>
        /// The local entity is named by a type name string plus a numeric id, so one table can hold
        /// links for several entity types.
        /// </summary>
        string entityTypeName;
        long entityId;
        string outSystemName;
        string outSystemEntityTypeName;
        /// <summary>
        /// The outside id is a string rather than a number, so outside systems are not limited to
        /// numeric keys.
        /// </summary>
        string outSystemEntityId;

        #endregion

        /// <summary>
        /// 自身编号
        /// </summary>
        [OrmPK()]
        public long AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }

        /// <summary>
        /// 购买账户编号
        /// </summary>
        [OrmValue()]
        public long CustomerId
        {
            // The property is CustomerId but its backing field is customId.
            get { return customId; }
            set { customId = value; }
        }


        /// <summary>
        /// 班表编号
        /// </summary>
        [OrmValue()]
        public long SolutionId
        {
            get { return solutionId; }
            set { solutionId = value; }
        }

        /// <summary>
        /// 通用实体类型名
        /// </summary>
        [OrmValue()]
        public string EntityTypeName
        {
            get { return entityTypeName; }
            set { entityTypeName = value; }
        }

        /// <summary>
        /// 通用实体编号
        /// </summary>
        [OrmValue()]
        public long EntityId
        {
            get { return entityId; }
            set { entityId = value; }
        }


        /// <summary>
        /// 外部系统名
        /// </summary>
        [OrmValue()]
        public string OutSystemName
        {
            get { return outSystemName; }
            set { outSystemName = value; }
        }

        /// <summary>
        /// 外部系统实体类型
        /// </summary>
        [OrmValue()]
        public string OutSystemEntityTypeName
        {
            get { return outSystemEntityTypeName; }
            set { outSystemEntityTypeName = value; }
        }

        /// <summary>
        /// 外部系统实体编号
        /// </summary>
        [OrmValue()]
        public string OutSystemEntityId
        {
            get { return outSystemEntityId; }
            set { outSystemEntityId = value; }
        }

        #region ICstmEntity 成员

        /// <summary>
        /// Because the class is [Serializable] and this field is not marked NonSerialized, any
        /// object stored here must itself be serializable when the entity is serialized.
        /// </summary>
        object exObject;

        /// <summary>
        /// 额外对象
        /// </summary>
        public object ExObject
        {
            get { return exObject; }
            set { exObject = value; }
        }

        #endregion
    }
}
