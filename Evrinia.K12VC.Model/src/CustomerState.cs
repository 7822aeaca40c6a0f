using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 客户所处的状态
    /// </summary>
    public enum CustomerState { [Description("NA")] IsFree = default(int), [Description("系统客户")] IsSystem, [Description("正式")] IsFormal }



    /// <summary>
    /// 客户细化的状态
    /// </summary>
    public enum CustomerStateDetail { [Description("NA")] NA = default(int), [Description("付费的")] IsPay, [Description("链接免费")] IsFree4Link, [Description("免费")] IsFree }
}
