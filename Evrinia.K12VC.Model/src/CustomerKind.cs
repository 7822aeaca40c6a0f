using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 学段：小学、初中、高中...
    /// </summary>
    public enum CustomerKind { [Description("未知")] Unknown = default(int), [Description("小学")] K1to6, [Description("初中")] K7to9, [Description("高中")] K10to12, [Description("小学及初中")] K1to9, [Description("完中")] K7to12, [Description("职业教育")] TechnicalSchool, [Description("大学")] University, [Description("其他")] OtherKind }
}
