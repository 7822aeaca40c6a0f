/*
 * A mutable year and month pair. Neither value is range-checked, and the default is year 0, month
 * 0.
 */
namespace TorsaRen.Extend
{
    /// <summary>
    /// 年月
    /// </summary>
    public struct YearMonth
    {
        public YearMonth(int year, int month)
        {
            Year = year;
            Month = month;
        }

        public int Year { get; set; }

        public int Month { get; set; }
    }
}
