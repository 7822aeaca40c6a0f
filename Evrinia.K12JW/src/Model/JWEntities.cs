/*
 * Declares the academic-platform entity types that engine input and output refer to, grouped into
 * class-split (FB) and invigilation (JK) regions plus a few task and lesson types. Several types
 * have no members at all. Every JK type has a Clone that returns a shallow MemberwiseClone copy,
 * so any reference-typed member would be shared between the copy and its source.
 */
using System;

namespace Evrinia.K12JW.Model
{
    // 引擎输入输出里用到的教务(JW)平台实体，只有调用方用到的成员。

    /// <summary>学校</summary>
    public class JWPfSchool { }

    #region 分班 FB
    /// <summary>分班方案</summary>
    public class FBSolution
    {
        public string Name { get; set; }
    }
    /// <summary>分班方案配置</summary>
    public class FBSolutionConfig { }
    /// <summary>学生指定班级</summary>
    public class FBStudentAppointSquad { }
    /// <summary>学生</summary>
    public class FBStudent
    {
        public Guid ID { get; set; }
        public string RegisterId { get; set; }
        public string StudentName { get; set; }
    }
    /// <summary>学生属性(成绩、性别等)的定义</summary>
    public class FBStudentPropertySchema
    {
        public Guid ID { get; set; }
        public int PropertyKind { get; set; }
        public string PropertyName { get; set; }
    }
    /// <summary>学生的一个属性值</summary>
    public class FBStudentPropertyValue
    {
        /// <summary>
        /// Pairs two Guid keys whose types match FBStudent.ID and FBStudentPropertySchema.ID. No
        /// property holds the value itself.
        /// </summary>
        public Guid StudentId { get; set; }
        public Guid SchemaId { get; set; }
    }
    #endregion

    #region 监考 JK
    /// <summary>监考方案</summary>
    public class JKSolution
    {
        public string Name { get; set; }
        /// <summary>
        /// MemberwiseClone returns object, so the as-cast gives the typed result. The copy is
        /// shallow.
        /// </summary>
        public JKSolution Clone() { return MemberwiseClone() as JKSolution; }
    }
    /// <summary>
    /// Same shallow-copy pattern. These classes declare no data members, so a clone is simply a new
    /// instance of the same type.
    /// </summary>
    public class JKSolutionCfg { public JKSolutionCfg Clone() { return MemberwiseClone() as JKSolutionCfg; } }
    public class JKExamSquad { public JKExamSquad Clone() { return MemberwiseClone() as JKExamSquad; } }
    public class JKSubject { public JKSubject Clone() { return MemberwiseClone() as JKSubject; } }
    public class JKTeacher { public JKTeacher Clone() { return MemberwiseClone() as JKTeacher; } }
    public class JKExamroom { public JKExamroom Clone() { return MemberwiseClone() as JKExamroom; } }
    public class JKEntityRln { public JKEntityRln Clone() { return MemberwiseClone() as JKEntityRln; } }
    public class JKSection { public JKSection Clone() { return MemberwiseClone() as JKSection; } }
    public class JKStudentExam { public JKStudentExam Clone() { return MemberwiseClone() as JKStudentExam; } }
    #endregion

    /// <summary>引擎任务记录</summary>
    public class DutyInfo { }
    /// <summary>课表导入任务</summary>
    public class VCCmLessonImport { }
    /// <summary>排课引擎给出的一个课位</summary>
    public class PKLessonAct { }
}
