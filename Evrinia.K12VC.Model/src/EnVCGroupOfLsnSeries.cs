/*
 * Describes a lesson-sequence rule row for one solution. It holds two grade-lesson ids, an
 * ordering flag, a nearness flag and a response level, plus a name, a sort key and a remark. Clone
 * returns a shallow copy.
 */
using System;

using TorsaRen;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课务序列
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfLsnSeries", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfLsnSeries : IRootEntity, ISlnEntity
    {
        /// <summary>
        /// 自增标识
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 方案ID
        /// </summary>
        [OrmValue( Index = true)]
        public long SolutionId { get; set; }

        
        /// <summary>
        /// Read-only and always null for this entity; unlike Name or Remark it has no setter and no
        /// OrmValue attribute, so it can never hold a value.
        /// </summary>
        public string OutAppId
        {
            get { return null; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [OrmValue( Title = "名称", Width = 150, Size = 40 )]
        public string Name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [OrmValue( Title = "排序号", Size = 40 )]
        public string Sequence { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [GridBindColumn( Title = "类型" )]
        public string TheTypeText
        {
            // A fixed grid label that is the same for every instance and does not depend on any
            // property.
            get { return "课务序列"; }
        }

        /// <summary>
        /// 前课务年级课程属性
        /// </summary>
        [OrmValue]
        public long GradeLesson1Id { get; set; }

        /// <summary>
        /// 后课务年级课程属性
        /// </summary>
        [OrmValue]
        public long GradeLesson2Id { get; set; }
        
        /// <summary>
        /// 是否定序
        /// </summary>
        [OrmValue]
        public bool IsSequence { get; set; }
        
        /// <summary>
        /// 是否就近
        /// </summary>
        [OrmValue]
        public bool IsNear { get; set; }

        /// <summary>
        /// 规则实现的响应级别
        /// </summary>
        [OrmValue] 
        public RuleResponse Response { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue(Title = "备注", Size = 50)]
        public string Remark { get; set; }

        public EnVCGroupOfLsnSeries Clone()
        {
            // MemberwiseClone copies each field value as is, so the copy's ids, flags and strings
            // can be reassigned without touching the original.
            return this.MemberwiseClone() as EnVCGroupOfLsnSeries;
        }
    }
}
