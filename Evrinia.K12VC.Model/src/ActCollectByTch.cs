using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课务的课节聚集规则类型
    /// </summary>
    public enum ActCollectByTch { [Description("不做要求")] None = default(int), [Description("半天内集中")] ByDaysSection, [Description("一天内集中")] ByDays }
}
