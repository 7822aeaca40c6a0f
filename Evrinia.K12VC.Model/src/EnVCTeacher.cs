/*
 * Defines a teacher record that the ORM maps to table TVCTeacher, with columns prefixed "F".
 * Besides the key it holds a solution id, an external id, a name, a short name, a sort key and a
 * main subject. TheTypeText gives the grid a fixed type label. Clone makes a shallow copy, and
 * IViewEntity.Value hands back the instance itself as an ISlnEntity.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 教师
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCTeacher", FieldDefaultPrefix = "F")]
    public class EnVCTeacher : IRootEntity, ISlnEntity, IViewEntity
    {
        /// <summary>
        /// Backing field for the primary key marked by OrmPK.
        /// </summary>
        private long _AutoId;
        /// <summary>
        /// 自动编号
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }

        /// <summary>
        /// The SolutionId property is indexed in storage through Index=true.
        /// </summary>
        private long _SolutionId;
        /// <summary>
        /// 方案（课程）编号[教师将从私有化从连接出去]
        /// </summary>
        [OrmValue(Index=true)]
        public long SolutionId
        {
            get { return _SolutionId; }
            set { _SolutionId = value; }
        }

        private string _OutAppId;
        /// <summary>
        /// 组合外部主键编号
        /// </summary>
        [OrmValue]
        public string OutAppId
        {
            get { return _OutAppId; }
            set { _OutAppId = value; }
        }

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [OrmValue(Title = "名称", Width = 150, Size = 40)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _ShortName;
        /// <summary>
        /// 简称
        /// </summary>
        [OrmValue(Title = "简称", Size = 40)]
        public string ShortName
        {
            get { return _ShortName; }
            set { _ShortName = value; }
        }

        /// <summary>
        /// The sort key is a string, so text comparison orders "10" before "9" unless values are
        /// padded.
        /// </summary>
        private string _Sequence;
        /// <summary>
        /// 排列顺序
        /// </summary>
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }


        /// <summary>
        /// Has no backing field or setter, so every instance shows the same constant label in the
        /// grid's type column.
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            get { return "教师"; }
        }

        private string _MainSubject;
        /// <summary>
        /// 主授科目
        /// </summary>
        [OrmValue(Title="主授科目",Width=150, Size = 50)]
        public string MainSubject
        {
            get { return _MainSubject; }
            set { _MainSubject = value; }
        }




        #region Clone

        /// <summary>
        /// MemberwiseClone copies the fields shallowly. Each field is a long or an immutable
        /// string, so changing the copy leaves the source unchanged.
        /// </summary>
        public EnVCTeacher Clone()
        {
            return this.MemberwiseClone() as EnVCTeacher;
        }

        #endregion

        public override string ToString()
        {
            // "N0" adds group separators based on the current culture, so AutoId 12345 with Name
            // "Li" gives "12,345 Li" under en-US.
            return this.AutoId.ToString("N0") + " " + this.Name;
        }
        #region IViewEntity 成员

        /// <summary>
        /// Explicit implementation that returns the teacher itself rather than a wrapper.
        /// </summary>
        ISlnEntity IViewEntity.Value
        {
            get { return this; }
        }

        #endregion
    }
}
