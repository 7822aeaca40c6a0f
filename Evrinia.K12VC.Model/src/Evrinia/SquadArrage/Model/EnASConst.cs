/*
 * Defines shared constants and enumerations for squad arrangement. These are the Chinese column
 * titles for squad, name and total score, the numeric limits, the progress steps of an
 * arrangement, and the column kinds, whose Description attributes hold Chinese display labels.
 */
using System.ComponentModel;

namespace Evrinia.SquadArrage.Model
{
    public static class ASConst
    {

        public const string ColumnTitle_Squad = "班级";

        public const string ColumnTitle_Name = "姓名";

        public const string ColumnTitle_ScoreTotal = "总分";

        /// <summary>
        /// 班级数量最大为100个
        /// </summary>
        public const int MaxSquadCount = 100;

        /// <summary>
        /// 每班学生默认50个
        /// </summary>
        public const int DefaultStudentCount = 50;

        /// <summary>
        /// 状态类型最大6种
        /// </summary>
        public const int MaxStateCount = 6;
    }

    /// <summary>
    /// 排班进度
    /// </summary>
    public enum ArrangeSquadStep
    {
        Empty,

        WaitForConfig,

        WaitForArrange,

        complete
    }

    /// <summary>
    /// 列类别
    /// </summary>
    public enum ColumnKind
    {
        /// <summary>
        /// Values are numbered from zero in declaration order, so Unknown is 0. ColumnSchema
        /// indexes ScoreValue, StateValue together with Sex, and TextValue columns.
        /// </summary>
        [Description("未知")]
        Unknown,
        [Description("班级")]
        Squad,
        [Description("姓名")]
        Name,
        [Description("总分")]
        ScoreTotal,
        [Description("性别")]
        Sex,
        [Description("成绩值")]
        ScoreValue ,
        [Description("状态值")]
        StateValue,
        [Description("文本值")]
        TextValue
   

    }
}
