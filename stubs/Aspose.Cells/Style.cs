// Stand-in for the commercial Aspose.Cells library, written from its callers in this tree and
// backed by NPOI (see Workbook.cs): the parts of a style that the callers set.
namespace Aspose.Cells
{
    public class Style
    {
        /// <summary>Custom number format, e.g. "yyyy-MM-dd HH:mm"; wins over Number.</summary>
        public string Custom { get; set; }

        /// <summary>Built-in number format id (14 = short date).</summary>
        public int Number { get; set; }

        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public string Name { get; set; }
    }
}
