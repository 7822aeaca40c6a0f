/*
 * Categories of rule that shape a schedule. Invalid is fixed at 0 as filler, and the others count
 * up implicitly from 1, so their stored values depend on member order. Several of them parallel
 * EntityTimeCellKind members.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 影响课表的规则分类
    /// </summary>
    public enum RuleSourceKind : int
    {
        [Description("无效(填充用)")] Invalid = 0,
        [Description("课别与元素锁定")] IsActMemberLocked,
        [Description("元素规则")] RuleByEntity,
        [Description("组规则")] RuleByGroup,
        [Description("相对规则")] RuleByRelative,
        [Description("课务规则")] RuleByLesson,
        [Description("班主任规则")] RuleBySquadManager,
        [Description("课别时间")] RuleByLsnCategoryTime,
        [Description("连堂开始时间")] RuleByDblLsnStartTime,
        [Description("班主任固定课")] RuleBySquadManagerFixed,
        [Description("教研活动")] RuleByMeeting,
    }
}
