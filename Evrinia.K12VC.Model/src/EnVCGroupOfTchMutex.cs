/*
 * ORM entity for a teacher mutex group in a solution, with a name, a sort key and a fixed type
 * label for grids.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 教师互斥组
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfTchMutex", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfTchMutex : IRootEntity, ISlnEntity
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        /// <summary>
        /// Always null and carries no ORM attribute, unlike EnVCArea, which stores its OutAppId.
        /// </summary>
        public string OutAppId { get { return null; } }
        [OrmValue(Title = "名称", Width = 150, Size = 40)]
        public string Name { get; set; }
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }
        [GridBindColumn(Title = "类型")]
        public string TheTypeText { get { return "教师互斥"; } }
    }
}
