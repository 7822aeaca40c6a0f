using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 单元规则
    /// </summary>
    public enum AbsRule { [Description("禁排")] Estop = -2, [Description("较差")] Ill, [Description("标准")] Common, [Description("较合适")] Fine, [Description("非常好")] Best }
}
