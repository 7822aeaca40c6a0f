/*
 * Holds one parsed item of a schedule grid cell: a focus key, tooltip text and display text.
 * ToString shows "Cell: " followed by the text.
 */
namespace Evrinia.K12VC.Model.WebPublish
{
    /// <summary>
    /// 排课表格格拆分单元元素解析后的内容项
    /// </summary>
    public class ViewScheduleCellTxt
    {
        public string FousKey { get => _fousKey; set => _fousKey = value; }
        public string TipText { get => _tipText; set => _tipText = value; }
        public string Text { get => _text; set => _text = value; }

        public override string ToString() => $"Cell: {Text}";

        private string _fousKey;
        private string _tipText;
        private string _text;
    }
}
