using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课表数据的展现方式
    /// </summary>
    public enum ScheduleViewTarget { [Description("UI")] UI = default(int), [Description("Print")] Print, [Description("Export")] Export, [Description("Publish")] Publish }
}
