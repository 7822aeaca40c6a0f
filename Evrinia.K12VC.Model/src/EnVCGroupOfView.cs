/*
 * Models a display grouping for one solution that holds only a name, a sort key and a remark. The
 * Ex subclass adds a member list of EntityIdf values and is built from a stored group through its
 * copy constructor. Its Clone rebuilds that list so the copies do not share it.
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
    /// Stored display group; unlike its Ex subclass, it holds no members.
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfView", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfView : IRootEntity, ISlnEntity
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
            get { return "显示分组"; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue(Title = "备注", Size = 50)]
        public string Remark { get; set; }

        public EnVCGroupOfView Clone()
        {
            return this.MemberwiseClone() as EnVCGroupOfView;
        }
    }

    /// <summary>
    /// 显示分组
    /// </summary>
    public class EnVCGroupOfViewEx : EnVCGroupOfView
    {
        /// <summary>
        /// 缺省构造器
        /// </summary>
        public EnVCGroupOfViewEx()
        {
        }

        /// <summary>
        /// 复制构造器
        /// </summary>
        /// <param name="value"></param>
        public EnVCGroupOfViewEx( EnVCGroupOfView value )
        {
            ExClone.CopyProperty( value, this );
        }

        /// <summary>
        /// The group's members as EntityIdf values; the list has no ORM attribute and neither
        /// constructor sets it, so it is null until assigned.
        /// </summary>
        public List<EntityIdf> ExMembers { get; set; }

        public new EnVCGroupOfViewEx Clone()
        {
            // Shallow copy first, so ExMembers would be shared; a non-null list is then replaced
            // by a new list of each member's Clone result, and a null list stays null.
            EnVCGroupOfViewEx clone = this.MemberwiseClone() as EnVCGroupOfViewEx;

            if (ExMembers != null)
            {
                clone.ExMembers = new List<EntityIdf>();
                foreach (EntityIdf value in ExMembers)
                    clone.ExMembers.Add(value.Clone());
            }

            return clone;
        }
    }
}
