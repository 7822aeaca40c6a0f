/*
 * Maps one subject row of table TVCSubject through the ORM attributes, with the F field prefix, an
 * indexed SolutionId and an indexed Name. It adds a fixed grid type label and returns itself as
 * its IViewEntity.Value, following the same layout as the grade and classroom entities.
 */
using System;
using System.Xml.Serialization;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课程班类型科目实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCSubject", FieldDefaultPrefix = "F")]
    public class EnVCSubject : IRootEntity, ISlnEntity, IViewEntity
    {
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue()]
        public string OutAppId { get; set; }
        [OrmValue(Title = "名称", Index = true, Width = 150, Size = 40)]
        public string Name { get; set; }
        [OrmValue(Title = "简称", Size = 40)]
        public string ShortName { get; set; }
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            get
            {
                // This is a constant label: every subject row shows the same type text in the
                // grid's type column.
                return "科目";
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCSubject Clone()
        {
            // This is a shallow MemberwiseClone. Since the fields are longs and immutable strings,
            // the copy shares no mutable state.
            return this.MemberwiseClone() as EnVCSubject;
        }

        /// <summary>
        /// 重载ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // AutoId is formatted with "N0", so 1234 prints with a culture group separator, for
            // example "1,234 Math".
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
