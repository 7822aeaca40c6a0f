using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 授课模式
    /// </summary>
    public enum TeachKind { [Description("正常授课")] Standard = default(int), [Description("辅导课")] FixedCoaching }
}
