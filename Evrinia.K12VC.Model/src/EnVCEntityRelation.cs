/*
 * Records a relation of a given EntityRelationKind from one entity to another within the same
 * solution, mapped to the TVCEntityRelation table. Each end is kept as an indexed type name and
 * id, and the From and To properties combine those with SolutionId into EntityIdf values. Clone
 * returns a shallow copy.
 */
using System;
using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体关系
    /// </summary>
    [OrmEntity(TableName = "TVCEntityRelation", FieldDefaultPrefix = "F")]
	public class EnVCEntityRelation : ISlnEntity
	{
        /// <summary>
        /// These seven fields are all that is stored; From and To are derived from them and have no
        /// backing field.
        /// </summary>
        private Int64 m_AutoId;              /// 自动编号
        private Int64 m_SolutionId;          /// 方案
        private EntityRelationKind m_Kind;   /// 类型
        private String m_FromEntityTypeName; /// 来实体类型
        private Int64 m_FromEntityId;        /// 来实体
        private String m_ToEntityTypeName;   /// 去实体类型
        private Int64 m_ToEntityId;          /// 去实体

        /// <summary>
        /// 自动编号
        /// </summary>
        [OrmPK]
        public Int64 AutoId
        {
            get { return m_AutoId; }
            set { m_AutoId = value; }
        }
        /// <summary>
        /// 方案
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 SolutionId
        {
            get { return m_SolutionId; }
            set { m_SolutionId = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        [OrmValue(Index = true)]
        public EntityRelationKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }
        /// <summary>
        /// 来实体类型
        /// </summary>
        [OrmValue(Index = true)]
        public String FromEntityTypeName
        {
            get { return m_FromEntityTypeName; }
            set { m_FromEntityTypeName = value; }
        }
        /// <summary>
        /// 来实体
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 FromEntityId
        {
            get { return m_FromEntityId; }
            set { m_FromEntityId = value; }
        }
        /// <summary>
        /// 去实体类型
        /// </summary>
        [OrmValue(Index = true)]
        public String ToEntityTypeName
        {
            get { return m_ToEntityTypeName; }
            set { m_ToEntityTypeName = value; }
        }
        /// <summary>
        /// 去实体
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 ToEntityId
        {
            get { return m_ToEntityId; }
            set { m_ToEntityId = value; }
        }

        /// <summary>
        /// 来实体
        /// </summary>
        public EntityIdf From
        {
            // A fresh EntityIdf is built on every read from the current field values, so editing
            // the returned object does not change this relation; it must be set through
            // FromEntityTypeName and FromEntityId instead.
            get { return new EntityIdf() { SolutionId = SolutionId, EntityTypeName = FromEntityTypeName, EntityId = FromEntityId }; }
        }
        /// <summary>
        /// 去实体
        /// </summary>
        public EntityIdf To
        {
            // Built the same way as From but for the target end; because both ends take this row's
            // single SolutionId, the two entities always belong to one solution in this form.
            get { return new EntityIdf() { SolutionId = SolutionId, EntityTypeName = ToEntityTypeName, EntityId = ToEntityId }; }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCEntityRelation Clone()
        {
            // Shallow copy: value fields and strings are copied, and any reference-typed field
            // would be shared with the original.
            return this.MemberwiseClone() as EnVCEntityRelation;
        }
	}
}
