/*
 * Date condition that compares whole days. GetRange reduces every comparison mode to a half-open
 * range [from, to), either end of which may be open, plus an "outside" flag. ToString, GetSqlWhere
 * and QueryValue all use this range, so the displayed, SQL and in-memory results agree.
 * CompareByNow ranges come from GetPeriod using DateTime.Today at call time, so a saved node
 * covers a different range on each day it is run. Because the range bounds are midnights, the time
 * part of a column value only decides which day it falls in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 按日比较的日期条件：列中的时刻只看日期部分。CompareByNow 时按今天求出时间段(含两端)。
    /// </summary>
    [Serializable]
    public class WhereNodeDate : WhereNodeBase
    {
        public DateCompare Compare { get; set; }

        public DateCompareByNow CompareByNow { get; set; }

        public DateTime CompareValue { get; set; }

        public DateTime CompareValueLow { get; set; }

        public DateTime CompareValueTop { get; set; }

        public bool IncludeLow { get; set; }

        public bool IncludeTop { get; set; }

        public override bool Enabled => Compare > 0;

        /// <summary>
        /// 相对时间段的首日与末日(含)
        /// </summary>
        public static void GetPeriod(DateCompareByNow period, DateTime today, out DateTime first, out DateTime last)
        {
            today = today.Date;
            last = today;
            switch (period)
            {
                case DateCompareByNow.Today: first = today; break;
                // Yesterday is the only case where both ends move.
                case DateCompareByNow.Yesterday: first = last = today.AddDays(-1); break;
                case DateCompareByNow.ThisWeek: first = today.getFirstDateOfWeek().Date; last = today.getLastDateOfWeek().Date; break;
                // LastWeek steps back 7 days, then takes the bounds of that week.
                case DateCompareByNow.LastWeek: first = today.AddDays(-7).getFirstDateOfWeek().Date; last = today.AddDays(-7).getLastDateOfWeek().Date; break;
                case DateCompareByNow.ThisMonth: first = today.getFirstDateOfMonth().Date; last = today.getLastDateOfMonth().Date; break;
                case DateCompareByNow.LastMonth: first = today.AddMonths(-1).getFirstDateOfMonth().Date; last = today.AddMonths(-1).getLastDateOfMonth().Date; break;
                case DateCompareByNow.ThisYear: first = today.getFirstDateOfYear().Date; last = today.getLastDateOfYear().Date; break;
                case DateCompareByNow.LastYear: first = today.AddYears(-1).getFirstDateOfYear().Date; last = today.AddYears(-1).getLastDateOfYear().Date; break;
                case DateCompareByNow.ForAWeek: first = today.AddDays(-7); break;
                case DateCompareByNow.ForAMonth: first = today.AddMonths(-1); break;
                case DateCompareByNow.ForAYear: first = today.AddYears(-1); break;
                default: throw new Exception("程序错误，未知的时间段： " + period.ToString());
            }
        }

        /// <summary>
        /// 半开区间 [from, to)；null 表示该端不限；outside 为 true 时取区间之外(不等于)
        /// </summary>
        private void GetRange(out DateTime? from, out DateTime? to, out bool outside)
        {
            from = to = null;
            outside = false;
            switch (Compare)
            {
                case DateCompare.CompareByNow:
                    DateTime first, last;
                    GetPeriod(CompareByNow, DateTime.Today, out first, out last);
                    from = first;
                    // last is inclusive, so the range ends at the following midnight. For example,
                    // Today gives [today 00:00, tomorrow 00:00).
                    to = last.AddDays(1);
                    break;
                case DateCompare.Equal:
                case DateCompare.UnEqual:
                    // Only the day of CompareValue counts: any time on that day gives [that
                    // midnight, next midnight). UnEqual uses the same range with outside set.
                    from = CompareValue.Date;
                    to = from.Value.AddDays(1);
                    outside = Compare == DateCompare.UnEqual;
                    break;
                case DateCompare.StartsWith:
                    // An exclusive low bound starts at the next day. For example, low on the 10th,
                    // not included, gives from = the 11th 00:00.
                    from = CompareValueLow.Date.AddDays(IncludeLow ? 0 : 1);
                    break;
                case DateCompare.EndsWith:
                    // An inclusive top bound runs to the next midnight. An exclusive one stops at
                    // the top day's midnight, which leaves that whole day out.
                    to = CompareValueTop.Date.AddDays(IncludeTop ? 1 : 0);
                    break;
                case DateCompare.Contains:
                    from = CompareValueLow.Date.AddDays(IncludeLow ? 0 : 1);
                    // If from >= to, e.g. low equals top with both ends exclusive, the range is
                    // empty, and neither SQL nor QueryValue matches anything.
                    to = CompareValueTop.Date.AddDays(IncludeTop ? 1 : 0);
                    break;
                default:
                    throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }

        public override string ToString()
        {
            if (!Enabled)
                return GetToString_Disable();
            DateTime? from, to;
            bool outside;
            GetRange(out from, out to, out outside);
            // A missing end prints as nothing, e.g. "in [, 2-dates)" style, with the bracket still
            // showing the half-open form.
            return GetToStringDefaultHead() + (outside ? " not in [" : " in [") + from?.ToString("yyyy-MM-dd") + ", " + to?.ToString("yyyy-MM-dd") + ")";
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            DateTime? from, to;
            bool outside;
            GetRange(out from, out to, out outside);
            var id = new IdentityInfo(dbInfo, Bind, bindToFieldInfo, paras);
            // One-sided ranges use a single parameter with no suffix, compared with >= for a lower
            // bound or < for an upper bound.
            if (from == null || to == null)
            {
                paras.Add(new Tuple<string, object, DbType?>(id.ParaName, from ?? to, DbType.DateTime));
                return id.FieldName + (from != null ? " >= " : " < ") + id.ParaIdentity;
            }
            // Two-sided ranges add "Low" and "Top" suffixes to the name, which IdentityInfo
            // already keeps free.
            paras.Add(new Tuple<string, object, DbType?>(id.ParaName + "Low", from.Value, DbType.DateTime));
            paras.Add(new Tuple<string, object, DbType?>(id.ParaName + "Top", to.Value, DbType.DateTime));
            if (outside)
                return "(" + id.FieldName + " < " + id.ParaIdentity + "Low or " + id.FieldName + " >= " + id.ParaIdentity + "Top)";
            return "(" + id.FieldName + " >= " + id.ParaIdentity + "Low and " + id.FieldName + " < " + id.ParaIdentity + "Top)";
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;
            // 与SQL一致：没有日期的值不符合任何条件
            if (value == null || value is DBNull)
                return false;
            // The time part is kept; the comparisons against midnight bounds still place the value
            // in its day.
            DateTime d = Convert.ToDateTime(value);
            DateTime? from, to;
            bool outside;
            GetRange(out from, out to, out outside);
            bool inside = (from == null || d >= from) && (to == null || d < to);
            // outside inverts the result: inside != outside is true when exactly one of them
            // holds.
            return inside != outside;
        }
    }
}
