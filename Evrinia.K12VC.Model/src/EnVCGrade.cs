/*
 * Maps one grade row of table TVCGrade through the ORM attributes, with the F field prefix and an
 * indexed Name. It exposes a fixed type label for grid display and returns itself as its
 * IViewEntity.Value.
 */
using System;
using System.Xml.Serialization;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课程班类型年级实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGrade", FieldDefaultPrefix = "F")]
    public class EnVCGrade : IRootEntity, ISlnEntity, IViewEntity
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
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            get
            {
                // This is a constant label: every grade shows the same type text, whatever its
                // data.
                return "年级专业";
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCGrade Clone()
        {
            // This is a shallow MemberwiseClone. With only value-type and string fields, the copy
            // is fully independent.
            return this.MemberwiseClone() as EnVCGrade;
        }

        /// <summary>
        /// 重载ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: AutoId 1234 and Name "G1" give "1,234 G1", with the group separator
            // depending on the current culture.
            return this.AutoId.ToString("N0") + ' ' + this.Name;
        }

        #region IViewEntity 成员

        ISlnEntity IViewEntity.Value
        {
            get
            {
                return this;
            }
        }

        #endregion
    }
}
