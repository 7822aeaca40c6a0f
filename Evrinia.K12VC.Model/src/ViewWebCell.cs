/*
 * Holds the three strings a web schedule cell needs: the text shown, an optional tooltip and a
 * focus key, all of which ViewLesson.BuildWebCell fills. ToString puts "Cell: " before the text,
 * and nothing follows it when Text is null.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 构造视图对象(fous 以及 tip 对象)用以在web组件中构建标签
    /// </summary>
    public class ViewWebCell
    {
        /// <summary>
        /// 处理控件的标识值
        /// </summary>
        private string m_fousKey;

        /// <summary>
        /// BuildWebCell fills this with the first subject id as text for squad cells, and with the
        /// squad names for teacher and classroom cells.
        /// </summary>
        public string FousKey
        {
            get { return m_fousKey; }
            set { m_fousKey = value; }
        }

        /// <summary>
        /// 显示Tip
        /// </summary>
        private string m_tipText;
        /// <summary>
        /// Stays null unless BuildWebCell finds more than one squad or a cell text longer than
        /// eight characters.
        /// </summary>
        public string TipText
        {
            get { return m_tipText; }
            set { m_tipText = value; }
        }

        /// <summary>
        /// 显示单元格中内容
        /// </summary>
        private string m_text;
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public override string ToString()
        {
            return "Cell: " + this.Text;
        }
    }
}
