using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 视图文字的分隔方式
    /// </summary>
    public enum ViewTextSplit { [Description("未定义")] Invalid = default(int), [Description("换行")] NewLine, [Description("空格")] Blank, [Description("分号 + 空格")] Semicolon, [Description("逗号 + 空格")] Comma, [Description("-")] ShortHorizontal }
}
