/*
 * Stores a time rule for a single entity in a solution: its type name and id, a time value, an
 * AbsRule and a remark, mapped to the TVCEntityTimeAbsRule table. Unlike the pair rule, it refers
 * to one entity and offers no EntityIdf helper, so the entity is read straight from EntityTypeName
 * and EntityId. Time is derived from TimeValue on each read, and Clone gives a shallow copy.
 */
using System;
using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体时段规则
    /// </summary>
    [OrmEntity(TableName = "TVCEntityTimeAbsRule", FieldDefaultPrefix = "F")]
	public class EnVCEntityTimeAbsRule : ISlnEntity
	{
        private Int64 m_AutoId;              /// 自动编号
        private Int64 m_SolutionId;          /// 方案
        private EntityTimeCellKind m_Kind;   /// 类型
        private String m_EntityTypeName;     /// 实体类型
        private Int64 m_EntityId;            /// 实体内容
        private Int32 m_TimeValue;           /// 时间值
        private AbsRule m_RuleValue;         /// 规则值
        private String m_Remark;             /// 备注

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
        public EntityTimeCellKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }
        /// <summary>
        /// 实体类型
        /// </summary>
        [OrmValue(Index = true, InterdictNull = true)]
        public String EntityTypeName
        {
            // Flagged InterdictNull in the mapping, like EntityId and RuleValue; the setter
            // accepts any value, including null.
            get { return m_EntityTypeName; }
            set { m_EntityTypeName = value; }
        }
        /// <summary>
        /// 实体内容
        /// </summary>
        [OrmValue(Index = true, InterdictNull = true)]
        public Int64 EntityId
        {
            get { return m_EntityId; }
            set { m_EntityId = value; }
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
            // A new VcTime is created from TimeValue on every read; there is no setter or Orm
            // attribute, so changes go through TimeValue.
            get { return new VcTime(this.TimeValue); }
        }
        /// <summary>
        /// 规则值
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public AbsRule RuleValue
        {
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
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCEntityTimeAbsRule Clone()
        {
            // MemberwiseClone copies each field as is, so any reference-typed field stays shared
            // with the original.
            return this.MemberwiseClone() as EnVCEntityTimeAbsRule;
        }
	}
}
