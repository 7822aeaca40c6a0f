using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 视图来的数据对象属性类型
    /// </summary>
    public enum ViewPropertyKind { [Description("空")] Invalid = default(int), [Description("显示")] Name, [Description("显示简称")] ShortName }
}
