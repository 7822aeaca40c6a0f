/*
 * Holds one persisted rule that ties a pair of entities in a solution to a time value and an
 * AbsRule, mapped by the ORM to the TVCEntityCombTimeAbsRule table. Each entity is stored as a
 * plain type name plus id. The Entity1 and Entity2 properties rebuild an EntityIdf from those
 * fields together with the shared SolutionId. Time is likewise derived on each read from the
 * stored TimeValue, and Clone gives a shallow copy that can be edited without touching the
 * original.
 */
using System;
using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体组合不可走动时间
    /// </summary>
    [OrmEntity(TableName = "TVCEntityCombTimeAbsRule", FieldDefaultPrefix = "F")]
	public class EnVCEntityCombTimeAbsRule : ISlnEntity
	{
        /// <summary>
        /// Only these fields are stored; Time, Entity1 and Entity2 have no backing field and are
        /// recomputed from them on every read.
        /// </summary>
        private Int64 m_AutoId;            /// 自动编号
        private Int64 m_SolutionId;        /// 方案 
        /// <summary>
        /// Kind is a raw integer rather than an enum, and nothing in this class limits its value.
        /// </summary>
        private Int32 m_Kind;              /// 类型
        private String m_Entity1TypeName;  /// 实体1类型
        private Int64 m_Entity1Id;         /// 实体1
        private String m_Entity2TypeName;  /// 实体2类型
        private Int64 m_Entity2Id;         /// 实体2
        private Int32 m_TimeValue;         /// 时间值
        private AbsRule m_RuleValue;       /// 规则值
        private String m_Remark;           /// 备注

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
        public Int32 Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }
        /// <summary>
        /// 实体1类型
        /// </summary>
        [OrmValue(Index = true)]
        public String Entity1TypeName
        {
            get { return m_Entity1TypeName; }
            set { m_Entity1TypeName = value; }
        }
        /// <summary>
        /// 实体1
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 Entity1Id
        {
            get { return m_Entity1Id; }
            set { m_Entity1Id = value; }
        }
        /// <summary>
        /// 实体2类型
        /// </summary>
        [OrmValue(Index = true)]
        public String Entity2TypeName
        {
            get { return m_Entity2TypeName; }
            set { m_Entity2TypeName = value; }
        }
        /// <summary>
        /// 实体2
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 Entity2Id
        {
            get { return m_Entity2Id; }
            set { m_Entity2Id = value; }
        }
        /// <summary>
        /// 时间值
        /// </summary>
        [OrmValue]
        public Int32 TimeValue
        {
            get { return m_TimeValue; }
            set { m_TimeValue = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public VcTime Time
        {
            // A new VcTime is built from TimeValue on every read, and the property has no setter
            // or Orm attribute, so the time is changed by setting TimeValue.
            get { return new VcTime(this.TimeValue); }
        }
        /// <summary>
        /// 规则值
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public AbsRule RuleValue
        {
            // RuleValue is the only value here whose mapping is flagged InterdictNull; the setter
            // itself does no check.
            get { return m_RuleValue; }
            set { m_RuleValue = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue]
        public String Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }
        /// <summary>
        /// 实体1
        /// </summary>
        public EntityIdf Entity1
        {
            // Each read builds a fresh EntityIdf from the current fields, so changing the returned
            // object never writes back to this entity; Entity1 and Entity2 always carry the same
            // SolutionId.
            get { return new EntityIdf() { SolutionId = SolutionId, EntityTypeName = Entity1TypeName, EntityId = Entity1Id }; }
        }
        /// <summary>
        /// 实体2
        /// </summary>
        public EntityIdf Entity2
        {
            get { return new EntityIdf() { SolutionId = SolutionId, EntityTypeName = Entity2TypeName, EntityId = Entity2Id }; }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCEntityCombTimeAbsRule Clone()
        {
            // MemberwiseClone copies every field as is, so any reference-typed field is shared
            // with the original; the cast cannot fail, since the copy has this instance's runtime
            // type.
            return this.MemberwiseClone() as EnVCEntityCombTimeAbsRule;
        }
	}
}
