using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一天中的时段
    /// </summary>
    public enum TimeDaysSection { [Description("早晨")] Morn = default(int), [Description("上午")] Forenoon, [Description("中午")] Noon, [Description("下午")] Afternoon, [Description("晚上")] Evening }
}
