using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 反馈类别
    /// </summary>
    public enum RuleResponse { [Description("不提示")] None = default(int), [Description("警告")] Warning, [Description("错误")] Error }
}
