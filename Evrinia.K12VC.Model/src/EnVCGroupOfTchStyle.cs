/*
 * Models a teacher timetable-style rule for one solution and one lesson category. It holds a limit
 * on same-lesson repeats within one run, a team synchronisation setting and a collective-teaching
 * setting, each with its own response level. LessonCategoryName is joined from EnVCLessonCategory
 * through LessonCategoryId. The Ex subclass adds a teacher list for collective teaching that the
 * copy constructor does not set, and its Clone gives that list its own copy.
 */
using System;
using System.Collections.Generic;

using TorsaRen;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 教师课表风格实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfTchStyle", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfTchStyle : IRootEntity, ISlnEntity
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
        /// Always null and read-only.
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
            // A fixed grid label that is the same for every instance.
            get { return "教师课表风格"; }
        }

        /// <summary>
        /// 课别
        /// </summary>
        [OrmJoinKey( JoinToEntity = typeof( EnVCLessonCategory ) )]
        public long LessonCategoryId { get; set; }

        /// <summary>
        /// 课别名称
        /// </summary>
        [OrmJoinValue( JoinKeyPropertyName = "LessonCategoryId", JoinToPropertyName = "Name", Title = "课别" )]
        public string LessonCategoryName { get; set; }

        /// <summary>
        /// 单排最多同课次
        /// </summary>
        [OrmValue]
        public int MaxSeriesActCount { get; set; }

        /// <summary>
        /// 单排最多同课次的响应级别
        /// </summary>
        [OrmValue] 
        public RuleResponse MaxSeriesActCountResponse { get; set; }

        /// <summary>
        /// 同步分组
        /// </summary>
        [OrmValue]
        public ActSynchroByTeam ActSynchro { get; set; }

        /// <summary>
        /// 同步分组的响应级别
        /// </summary>
        [OrmValue] 
        public RuleResponse ActSynchroResponse { get; set; }

        /// <summary>
        /// 集中教学
        /// </summary>
        [OrmValue]
        public ActCollectByTch ActCollect { get; set; }

        /// <summary>
        /// 集中教学的响应级别
        /// </summary>
        [OrmValue] 
        public RuleResponse ActCollectResponse { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue(Title = "备注", Size = 50)]
        public string Remark { get; set; }

        public EnVCGroupOfTchStyle Clone()
        {
            // Shallow copy. When an EnVCGroupOfTchStyleEx is reached through a base-typed
            // reference, this runs instead of the hiding Clone and leaves ExMembers shared.
            return this.MemberwiseClone() as EnVCGroupOfTchStyle;
        }
    }

    /// <summary>
    /// 教师课表风格实体
    /// </summary>
    public class EnVCGroupOfTchStyleEx : EnVCGroupOfTchStyle
    {
        /// <summary>
        /// 缺省构造器
        /// </summary>
        public EnVCGroupOfTchStyleEx()
        {
        }

        /// <summary>
        /// 复制构造器
        /// </summary>
        /// <param name="value"></param>
        public EnVCGroupOfTchStyleEx( EnVCGroupOfTchStyle value )
        {
            // Copies from the stored entity via ExClone.CopyProperty; ExMembers is left unassigned
            // here.
            ExClone.CopyProperty( value, this );
        }

        /// <summary>
        /// 集中教学的导师导员集合
        /// </summary>
        public List<EnVCTeacher> ExMembers { get; set; }

        public new EnVCGroupOfTchStyleEx Clone()
        {
            // Starts from a shallow copy, which shares ExMembers until the list is replaced below;
            // a null list stays null.
            EnVCGroupOfTchStyleEx clone = this.MemberwiseClone() as EnVCGroupOfTchStyleEx;

            if (ExMembers != null)
            {
                // A fresh list filled with each teacher's Clone result, so changing the clone's
                // list leaves the original's list untouched.
                clone.ExMembers = new List<EnVCTeacher>();
                foreach ( EnVCTeacher value in ExMembers)
                    clone.ExMembers.Add( value.Clone());
            }

            return clone;
        }
    }
}
