/*
 * Campus entity of a solution, indexed by SolutionId and Name. It serves as its own IViewEntity
 * value and carries a fixed type label for grids.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 校区实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCArea", FieldDefaultPrefix = "F")]
    public class EnVCArea : IRootEntity, ISlnEntity, IViewEntity
    {
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue()]
        public string OutAppId { get; set; }
        [OrmValue(Title = "名称", Index = true, Width = 150, Size = 40)]
        public string Name { get; set; }
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }
        /// <summary>
        /// Has only a grid attribute and no setter, and always returns the same label.
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText { get { return "校区"; } }

        public EnVCArea Clone()
        {
            return this.MemberwiseClone() as EnVCArea;
        }

        /// <summary>
        /// Explicit interface member: seen through IViewEntity, the value is the area itself.
        /// </summary>
        ISlnEntity IViewEntity.Value { get { return this; } }
    }
}
