using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课表排列的种类
    /// </summary>
    public enum ScheduleKind { [Description("清除课表，重新排课")] ReSchedule = default(int), [Description("继续排课")] ContinueSchedule, [Description("优化课表")] Perfect }
}
