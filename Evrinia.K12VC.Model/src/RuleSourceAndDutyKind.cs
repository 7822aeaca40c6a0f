/*
 * Lists the sources of scheduling rules and the kinds of clash and overflow, each with a Chinese
 * Description label for display.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    public enum RuleSourceAndDutyKind
    {
        [Description("无效(填充用)")]
        Invalid = 0,
        /// <summary>
        /// Only Invalid has an explicit value, 0, and the rest follow on one by one. So
        /// IsActMemberLocked is 1 and OverflowByResource is 17, and reordering members changes
        /// their numeric values.
        /// </summary>
        [Description("课别与元素锁定")]
        IsActMemberLocked,
        [Description("元素规则")]
        RuleByEntity,
        [Description("组规则")]
        RuleByGroup,
        [Description("相对规则")]
        RuleByRelative,
        [Description("课务规则")]
        RuleByLesson,
        [Description("班主任规则")]
        RuleBySquadManager,
        [Description("课别时间")]
        RuleByLsnCategoryTime,
        [Description("连堂开始时间")]
        RuleByDblLsnStartTime,       
        [Description("班主任固定课")]
        RuleBySquadManagerFixed,
        [Description("待排")]
        IsTimeVoid,
        [Description("教师冲突")]
        ClashByTeacher,
        [Description("教学场所冲突")]
        ClashByClassroom,
        [Description("设备冲突")]
        ClashByResource,
        [Description("场地管理员冲突")]
        ClashByClassroomManager,
        [Description("设备管理员冲突")]
        ClashByResourceManager,
        [Description("教学场所溢出")]
        OverflowByClassroom,
        [Description("设备溢出")]
        OverflowByResource,      

    }

}
