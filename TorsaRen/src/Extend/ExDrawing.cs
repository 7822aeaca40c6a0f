/*
 * Converts a Point or Size to a text of two fields and back again. Each number is right-aligned in
 * 8 characters, so the text is at least 16 characters long. Reading takes 8 characters at a time
 * from the front with ExString.Cut.
 */
using System.Drawing;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 点与尺寸和 16 个字符的串互换：两个数各右对齐占 8 位，如 (10,-8) 为 "      10      -8"
    /// </summary>
    public static class ExDrawing
    {
        public static string PointToStr(Point value)
        {
            // The width 8 is a minimum: a number that needs more characters, such as -123456789,
            // makes its field longer than 8.
            return string.Format("{0,8}{1,8}", value.X, value.Y);
        }

        public static string SizeToStr(Size value)
        {
            return string.Format("{0,8}{1,8}", value.Width, value.Height);
        }

        /// <summary>
        /// 读不出的数得 0
        /// </summary>
        public static Point GetPointFromStr(string value)
        {
            // C# evaluates arguments left to right, so the first Cut supplies X and the second
            // supplies Y. Passing value by ref lets the second call work on the string as the
            // first call left it.
            return new Point(ExString.Cut(ref value, 8).TryToInt32(0), ExString.Cut(ref value, 8).TryToInt32(0));
        }

        public static Size GetSizeFromStr(string value)
        {
            return new Size(ExString.Cut(ref value, 8).TryToInt32(0), ExString.Cut(ref value, 8).TryToInt32(0));
        }
    }
}
