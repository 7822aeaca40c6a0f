/*
 * Causes why a lesson slot failed to schedule or carries a warning, numbered implicitly from None
 * = 0. The failure causes come first, running from an unscheduled slot through conflicts,
 * overflows and rule breaches, and the four warnings follow them. Inserting a member shifts the
 * value of every member after it.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课节的失败与警告原因
    /// </summary>
    public enum FailedAndWarnCause : int
    {
        /// <summary>
        /// None has an empty description, so displaying it shows no text.
        /// </summary>
        [Description("")] None = default(int),

        #region 失败原因

        [Description("待排")] IsTimeVoid,
        [Description("教师冲突")] ClashByTeacher,
        [Description("教学场所冲突")] ClashByClassroom,
        [Description("设备冲突")] ClashByResource,
        [Description("教研活动冲突")] ClashByMeeting,
        [Description("场地管理员冲突")] ClashByClassroomManager,
        [Description("设备管理员冲突")] ClashByResourceManager,
        [Description("教学场所溢出")] OverflowByClassroom,
        [Description("设备溢出")] OverflowByResource,
        [Description("违反规则")] BreachAbsRule,
        [Description("连堂开始时间错误")] BreachDblLsnStartTime,

        #endregion

        #region 警告原因

        [Description("进度不一致")] Warn4MarchFail,
        [Description("课时不平均")] Warn4Bumpy,
        [Description("连续授课")] Warn4TchTire,
        [Description("不合适")] Warn4AbsRule,

        #endregion
    }
}
