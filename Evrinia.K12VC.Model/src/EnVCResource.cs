/*
 * Describes a resource (device) entity whose properties the ORM attributes map to the table
 * TVCResource. A second attribute family exposes the read-only TheTypeText as a grid column.
 * TheTypeText is computed from IsShare on every read and is never stored. Clone makes a memberwise
 * copy, and ToString joins the formatted key with the name.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 资源（设备）
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCResource", FieldDefaultPrefix = "F")]
    public class EnVCResource : IRootEntity, ISlnEntity
    {
        /// <summary>
        /// Display labels returned by TheTypeText: the first when IsShare is true, the second when
        /// it is false.
        /// </summary>
        public const string CStr_IsShare = "共享设备";
        public const string CStr_IsSpecial = "专用设备";

        public const string CStr_Reference = "参考";
        public const string CStr_Promise = "约束";

        private Int64 _autoId;
        /// <summary>
        /// Marked as the primary key for the ORM mapping.
        /// </summary>
        [OrmPK()]
        public Int64 AutoId
        {
            set { this._autoId = value; }
            get { return this._autoId; }
        }

        private Int64 _solutionId;
        /// <summary>
        /// Index=true marks this column for an index in the ORM mapping.
        /// </summary>
        [OrmValue(Index=true)]
        public Int64 SolutionId
        {
            set { this._solutionId = value; }
            get { return this._solutionId; }
        }


        private String _outAppId;
        [OrmValue()]
        public String OutAppId
        {
            set { this._outAppId = value; }
            get { return this._outAppId; }
        }

        private String _name;
        /// <summary>
        /// Title, Width and Size give the display caption, column width and field size for this
        /// column.
        /// </summary>
        [OrmValue(Title = "名称", Width = 150,Size = 40)]
        public String Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        /// <summary>
        /// 简称
        /// </summary>
        private String _shortName;
        /// <summary>
        /// 简称
        /// </summary>
        [OrmValue(Title = "简称", Size = 40)]
        public String ShortName
        {
            set { this._shortName = value; }
            get { return this._shortName; }
        }


        /// <summary>
        /// 排序号
        /// </summary>
        private String _sequence;
        /// <summary>
        /// 排序号
        /// </summary>
        [OrmValue(Title = "排序号", Size = 40)]
        public String Sequence
        {
            set { this._sequence = value; }
            get { return this._sequence; }
        }

        /// <summary>
        /// 1、共享设备，2、专用设备
        /// </summary>
        private Boolean _isShare;
        /// <summary>
        /// 1、共享设备，2、专用设备
        /// </summary>
        [OrmValue()]
        public Boolean IsShare
        {
            set { this._isShare = value; }
            get { return this._isShare; }
        }

        /// <summary>
        /// 资源类型文本
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public String TheTypeText
        {
            // There is no setter and no backing field, so the grid shows a value computed on each
            // read. For example, IsShare = false returns "专用设备".
            get
            {
                if (IsShare)
                    return CStr_IsShare;

                return CStr_IsSpecial;
            }
        }


        private Int32 _maxShareSquadCount;
        [OrmValue(Title="最大班级数")]
        public Int32 MaxShareSquadCount
        {
            set { this._maxShareSquadCount = value; }
            get { return this._maxShareSquadCount; }
        }

        /// <summary>
        /// 最大班级数为参考
        /// </summary>
        private Boolean _countIsReference;
        /// <summary>
        /// 最大班级数为参考
        /// </summary>
        [OrmValue(Title = "最大班级数为参考")]
        public Boolean CountIsReference
        {
            set { this._countIsReference = value; }
            get { return this._countIsReference; }
        }


        #region 基本处理 Clone+ToString

        public EnVCResource Clone()
        {
            // MemberwiseClone copies every field value. Strings are shared, but they are
            // immutable. The as-cast cannot yield null here, because the copy has this object's
            // runtime type.
            return this.MemberwiseClone() as EnVCResource;
        }

        public override string ToString()
        {
            // The "N0" format adds the current culture's group separators and no decimals. For
            // example, AutoId 12345 and Name "A" give "12,345 A" under an English culture.
            return AutoId.ToString("N0") + " " + Name;
        }


        #endregion

    }
}
