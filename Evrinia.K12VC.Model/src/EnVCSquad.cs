/*
 * Describes a class (squad) row that the ORM attributes map to table TVCSquad. It also carries two
 * grade fields that have no ORM attribute. The entity acts as its own view value and offers a copy
 * and a display string.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 班级实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCSquad", FieldDefaultPrefix = "F")]
    public class EnVCSquad : IRootEntity, ISlnEntity, IViewEntity
    {
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue()]
        public string OutAppId { get; set; }
        [OrmValue()]
        public long GradeId { get; set; }
        /// <summary>年级名称(DataProviderBaseData 填入)</summary>
        public string GradeName { get; set; }
        /// <summary>年级排序号(DataProviderBaseData 填入)</summary>
        public string GradeSequence { get; set; }
        [OrmValue(Title = "名称", Index = true, Width = 150, Size = 40)]
        public string Name { get; set; }
        [OrmValue(Title = "简称", Size = 40)]
        public string ShortName { get; set; }
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }
        [GridBindColumn(Title = "类型")]
        public string TheTypeText { get { return "班级"; } }

        /// <summary>
        /// MemberwiseClone is enough here because every field is a value type or an immutable
        /// string, so the copy shares nothing mutable.
        /// </summary>
        public EnVCSquad Clone()
        {
            return this.MemberwiseClone() as EnVCSquad;
        }

        public override string ToString()
        {
            // Example: AutoId 1234 and Name "Class 3" give "1,234 Class 3" under a culture that
            // groups digits with commas.
            return this.AutoId.ToString("N0") + ' ' + this.Name;
        }

        ISlnEntity IViewEntity.Value { get { return this; } }
    }
}
