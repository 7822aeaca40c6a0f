/*
 * Holds a rule group for one solution. It records the kind of entity its members are by type name,
 * along with a name, a sort key, an outside-application id and a flag that hides the group from
 * selection and output. TheTypeText turns the stored type name into a display label, and the
 * entity exposes itself as its own value through IViewEntity.
 */
using System;

using TorsaRen;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 规则组实体
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGroupOfRule", FieldDefaultPrefix = "F")]
    public class EnVCGroupOfRule : IRootEntity,ISlnEntity,IViewEntity
    {
        /// <summary>
        /// The display labels that TheTypeText returns, one for each known member type; a type name
        /// with no constant here gets its own name with 组 appended instead.
        /// </summary>
        public const string CStr_ClassroomGroup = "教学场所组";

        public const string CStr_SubjectGroup = "科目组";

        public const string CStr_SquadGroup = "班级组";

        public const string CStr_TeacherGroup = "教师组";

        public const string CStr_ResourceGroup = "资源组";

        public const string CStr_LessonGroup = "课务安排组";

        /// <summary>
        /// 自增标识
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 方案标识
        /// </summary>
        [OrmValue( Index = true)]
        public long SolutionId { get; set; }

        /// <summary>
        /// OA应用标识
        /// </summary>
        [OrmValue]
        public string OutAppId { get; set; }

        /// <summary>
        /// 成员实体的类型名
        /// </summary>
        [OrmValue]
        public string MemberTypeName { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [OrmValue(Title = "名称", Width = 150, Size = 40)]
        public string Name { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [OrmValue(Title = "排序号", Size = 40)]
        public string Sequence { get; set; }

        /// <summary>
        /// 在上课统计、显示方案等中作为成员出现时，是否不可用于选择与显示
        /// </summary>
        [OrmValue(Title = "不用于选择与显示")]
        public bool IsInvalidAtSltAndOutput { get; set; }

        /// <summary>
        /// 表现层类型
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            get
            {
                // Compares against the short Type.Name with ordinal, case-sensitive equality, so
                // MemberTypeName must hold the bare class name. For example, "EnVCTeacher" yields
                // the teacher-group label, while a namespace-qualified name falls through to the
                // last branch and comes back with 组 appended. A null MemberTypeName also falls
                // through and yields just 组.
                if (MemberTypeName == typeof(EnVCClassroom).Name)
                    return CStr_ClassroomGroup;
                else if (MemberTypeName == typeof(EnVCSubject).Name)
                    return CStr_SubjectGroup;
                else if (MemberTypeName == typeof(EnVCSquad).Name)
                    return CStr_SquadGroup;
                else if (MemberTypeName == typeof(EnVCTeacher).Name)
                    return CStr_TeacherGroup;
                else if (MemberTypeName == typeof(EnVCResource).Name)
                    return CStr_ResourceGroup;
                else if (MemberTypeName == typeof(EnVCLesson).Name)
                    return CStr_LessonGroup;
                else
                    return MemberTypeName + "组";
            }
        }

        public EnVCGroupOfRule Clone()
        {
            // A shallow copy of every field; this class has no collection fields, so the copy and
            // the original share no list.
            return this.MemberwiseClone() as EnVCGroupOfRule;
        }

        /// <summary>
        /// Explicit interface member: it can be reached only through an IViewEntity reference, and
        /// there it returns this same instance, not a copy.
        /// </summary>
        ISlnEntity IViewEntity.Value
        {
            get { return this; }
        }
    }
}
