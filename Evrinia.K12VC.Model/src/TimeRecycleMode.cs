using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 时间循环周期方式的类型
    /// </summary>
    public enum TimeRecycleMode { [Description("单周循环")] SingleWeek = default(int), [Description("两周循环")] DoubleWeeks, [Description("单双周循环")] OddAndEvenWeeks, [Description("连续课表")] Flat }
}
