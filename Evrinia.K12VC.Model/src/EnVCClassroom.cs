/*
 * Maps one teaching-place row of table TVCClassroom through the ORM attributes, using F as the
 * default field prefix; AutoId is the key and SolutionId is indexed. TheTypeText turns IsShare
 * into a display label for the grid's type column, and the explicit IViewEntity.Value hands back
 * the classroom itself.
 */
using System;
using System.Xml.Serialization;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 基建教室场地实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCClassroom", FieldDefaultPrefix = "F")]
    public class EnVCClassroom : IRootEntity, ISlnEntity, IViewEntity
    {
        #region *.显示字符串
        public const string CStr_IsShare = "共享教学场所";
        public const string CStr_IsSpecial = "专用教学场所";
        public const string CStr_Reference = "参考";
        public const string CStr_Promise = "约束"; 
        #endregion

        #region *.属性
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue()]
        public string OutAppId { get; set; }
        /// <summary>
        /// AreaName and AreaSequence carry no OrmValue attribute, unlike AreaId, so the mapping
        /// attributes do not cover them.
        /// </summary>
        public string AreaName { get; set; }
        public string AreaSequence { get; set; }
        [OrmValue()]
        public long AreaId { get; set; }
        [OrmValue(Title = "名称", Width = 150, Size = 40)]
        public string Name { get; set; }
        [OrmValue(Title = "简称", Size = 40)]
        public string ShortName { get; set; }
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }
        /// <summary>
        /// 是否变换教室[true共享|false专用][来自等效课程班]
        /// </summary>
        [OrmValue()]
        public bool IsShare { get; set; }
        /// <summary>
        /// 教学场地类型字符串
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            get
            {
                // True gives the shared-place label and false the dedicated-place label; nothing
                // else affects this column.
                return this.IsShare ? CStr_IsShare : CStr_IsSpecial;
            }
        }
        /// <summary>
        /// 最大共享班容量
        /// </summary>
        [OrmValue()]
        public int MaxShareSquadCount { get; set; }
        /// <summary>
        /// 计入参考
        /// </summary>
        [OrmValue()]
        public bool CountIsReference { get; set; } 
        #endregion

        #region *.构造器
        public EnVCClassroom()
        {
        } 
        #endregion

        #region *.克隆
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public EnVCClassroom Clone()
        {
            // MemberwiseClone makes a shallow copy. All fields are value types or immutable
            // strings, so the copy can be changed independently.
            return MemberwiseClone() as EnVCClassroom;
        }
        #endregion

        #region *.重载 ToString
        public override string ToString()
        {
            // Example: AutoId 12345, Name "A101" and AreaId 7 give "12,345 A101 areaId: 7" under a
            // culture that uses comma group separators, because "N0" adds group separators and no
            // decimals.
            return this.AutoId.ToString("N0") + ' ' + this.Name + " areaId: " + this.AreaId;
        }
        #endregion

        #region IViewEntity
        /// <summary>
        /// Explicit implementation: the view value is this same instance, not a copy.
        /// </summary>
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
