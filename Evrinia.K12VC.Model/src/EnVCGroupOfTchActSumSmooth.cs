/*
 * Models a smoothing rule over teachers' total lesson counts for one solution, stored with a
 * tolerance and a response level. The Ex subclass adds lists of extra times and extra teachers
 * that carry no ORM attributes. The copy constructor builds the subclass from a stored entity, and
 * its Clone gives the clone lists of its own.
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
    /// 课务总次数平滑实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfTchActSumSmooth", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfTchActSumSmooth : IRootEntity, ISlnEntity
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
            get { return "教师时点总课时平均"; }
        }

        /// <summary>
        /// 容差
        /// </summary>
        [OrmValue(Title="容差")]
        public int Tolerance { get; set; }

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

        /// <summary>
        /// Shallow copy. When an EnVCGroupOfTchActSumSmoothEx is called through a base-typed
        /// reference, this method runs instead of the hiding one below, so the copy shares the
        /// ExMembers and ExTimes lists with the original.
        /// </summary>
        public EnVCGroupOfTchActSumSmooth Clone()
        {
            return this.MemberwiseClone() as EnVCGroupOfTchActSumSmooth;
        }
    }

    /// <summary>
    /// 课务总次数平滑实体
    /// </summary>
    public class EnVCGroupOfTchActSumSmoothEx : EnVCGroupOfTchActSumSmooth
    {
        /// <summary>
        /// 缺省构造器
        /// </summary>
        public EnVCGroupOfTchActSumSmoothEx()
        {
        }

        /// <summary>
        /// 复制构造器
        /// </summary>
        /// <param name="value"></param>
        public EnVCGroupOfTchActSumSmoothEx(EnVCGroupOfTchActSumSmooth value)
        {
            // Hands the stored entity and this new object to ExClone.CopyProperty; ExTimes and
            // ExMembers are not assigned here.
            ExClone.CopyProperty(value, this);
        }

        /// <summary>
        /// 额外的时间集合
        /// </summary>
        public List<VcTime> ExTimes { get; set; }

        /// <summary>
        /// 额外的成员集合
        /// </summary>
        public List<EnVCTeacher> ExMembers { get; set; }

        public new EnVCGroupOfTchActSumSmoothEx Clone()
        {
            // The shallow copy still points at the original's lists; the steps below replace them.
            EnVCGroupOfTchActSumSmoothEx clone = this.MemberwiseClone() as EnVCGroupOfTchActSumSmoothEx;

            if (ExMembers != null)
            {
                // Each teacher goes through EnVCTeacher.Clone into a fresh list, so adding or
                // removing teachers in the clone leaves the original's list unchanged.
                clone.ExMembers = new List<EnVCTeacher>();
                foreach (EnVCTeacher value in ExMembers)
                    clone.ExMembers.Add(value.Clone());
            }

            // A new list over the same VcTime values, with no Clone called on them; when the
            // source list is null, the clone's list stays null.
            if (ExTimes != null)
                clone.ExTimes = new List<VcTime>(ExTimes);

            return clone;
        }
    }

}
