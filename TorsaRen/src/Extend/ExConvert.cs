/*
 * Lenient parsers for object values. Each method turns the value into trimmed text through Str,
 * parses it with the matching standard TryParse, and returns the given default when parsing fails.
 */
using System;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 转换：value 的文字(去首尾空白)读不出时得 defValue；null 与 DBNull 也得 defValue
    /// </summary>
    public static class ExConvert
    {
        /// <summary>
        /// Returning null for null and DBNull makes every TryParse fail, which yields the default.
        /// </summary>
        private static string Str(object value)
        {
            return value == null || value is DBNull ? null : value.ToString().Trim();
        }

        public static int TryToInt32(this object value, int defValue)
        {
            int ret;
            // Example: " 42 " parses to 42, while "4.2" or an out-of-range value such as
            // "3000000000" gives defValue.
            return int.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static long TryToInt64(this object value, long defValue = 0)
        {
            long ret;
            return long.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static decimal TryToDecimal(this object value, decimal defValue)
        {
            decimal ret;
            return decimal.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static double TryToDouble(object value, double defValue)
        {
            double ret;
            return double.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static float TryToSingle(object value, float defValue)
        {
            float ret;
            return float.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static bool TryToBoolean(object value, bool defValue)
        {
            bool ret;
            // bool.TryParse accepts only "true" or "false" in any letter case, so "1" gives
            // defValue.
            return bool.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static DateTime TryToDateTime(object value, DateTime defValue)
        {
            DateTime ret;
            // A DateTime value is returned as it is, skipping the round trip through text that
            // would drop fractional seconds.
            if (value is DateTime) return (DateTime)value;
            return DateTime.TryParse(Str(value), out ret) ? ret : defValue;
        }

        public static Guid TryToGuid(object value, Guid defValue)
        {
            Guid ret;
            return Guid.TryParse(Str(value), out ret) ? ret : defValue;
        }
    }
}
