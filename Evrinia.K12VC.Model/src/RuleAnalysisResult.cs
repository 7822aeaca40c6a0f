/*
 * Outcomes of analysing a layout rule, with fixed values 0 to 6: Unknown, Impossibly, Assured,
 * Difficult, Common, Flexible and Free.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 布局规则的结果
    /// </summary>
    public enum RuleAnalysisResult : int
    {
        [Description("未知")] Unknown = 0,
        [Description("不可能")] Impossibly = 1,
        [Description("确定地")] Assured = 2,
        [Description("困难")] Difficult = 3,
        [Description("一般")] Common = 4,
        [Description("灵活地")] Flexible = 5,
        [Description("有空课")] Free = 6,
    }

}
