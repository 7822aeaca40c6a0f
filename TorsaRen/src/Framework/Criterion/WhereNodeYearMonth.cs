/*
 * Holds a condition on a year and month kept in two separate columns: an equality, a lower bound,
 * an upper bound, or a two-sided range. The constructors fill either the single year/month pair or
 * the low and top pairs, and they set Compare, which every other member switches on. GetSqlWhere
 * builds SQL that combines the two columns as year * 100 + month and compares the result with the
 * same encoding of the stored values. DoQuery applies the same test in memory to one year/month
 * pair, comparing the year first and the month second.
 */
using TorsaRen;
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.DB;
using System.Linq.Expressions;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 年月条件节点。
    /// </summary>
    [Serializable]
    public class WhereNodeYearMonth : WhereNodeBase
    {
        /// <summary>
        /// Compare keeps its default zero value, so the node stays disabled until Compare and the
        /// matching values are set.
        /// </summary>
        public WhereNodeYearMonth()
        {

        }
        /// <summary>
        /// 构造等于条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="time"></param>
        public WhereNodeYearMonth(string bind, DateTime time)
            : this(bind, time.Year, time.Month)
        {

        }

        /// <summary>
        /// 构造等于条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="time"></param>
        public WhereNodeYearMonth(string bind, YearMonth time)
            : this(bind, time.Year, time.Month)
        {

        }

        /// <summary>
        /// 构造等于条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        public WhereNodeYearMonth(string bind, int year, int month)
        {
            // Under Equal, only CompareValueYear and CompareValueMonth are read. The DateTime and
            // YearMonth overloads pass in just the year and month, so any day or time is dropped.
            Bind = bind;
            Compare = ValueCompare.Equal;

            CompareValueYear = year;
            CompareValueMonth = month;
        }

        /// <summary>
        /// 构造区间条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="low"></param>
        /// <param name="top"></param>
        public WhereNodeYearMonth(string bind, DateTime low, DateTime top)
            : this(bind, low.Year, low.Month, top.Year, top.Month)
        {

        }

        /// <summary>
        /// 构造区间条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="low"></param>
        /// <param name="top"></param>
        public WhereNodeYearMonth(string bind, YearMonth low, YearMonth top)
            : this(bind, low.Year, low.Month, top.Year, top.Month)
        {

        }

        /// <summary>
        /// 构造区间条件。
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="yearLow"></param>
        /// <param name="monthLow"></param>
        /// <param name="yearTop"></param>
        /// <param name="monthTop"></param>
        public WhereNodeYearMonth(string bind, int yearLow, int monthLow, int yearTop, int monthTop)
        {
            // Contains makes GetSqlWhere and DoQuery test both the low pair and the top pair.
            Bind = bind;
            Compare = ValueCompare.Contains;

            CompareValueYearLow = yearLow;
            CompareValueMonthLow = monthLow;
            CompareValueYearTop = yearTop;
            CompareValueMonthTop = monthTop;

            // Both ends start inclusive, so a range from 15.4 to 15.6 matches 15.4, 15.5 and 15.6.
            IncludeLow = true;
            IncludeTop = true;
        }

        public override bool Enabled
        {
            // Depends only on the numeric value of Compare being positive. A node built with the
            // parameterless constructor reports false, so GetSqlWhere returns null and DoQuery
            // accepts every row.
            get { return Compare > 0; }
        }

        /// <summary>
        /// 比较方式。
        /// </summary>
        public ValueCompare Compare { get; set; }

        /// <summary>
        /// 比较时使用的年份对比值。
        /// </summary>
        public int CompareValueYear { get; set; }

        /// <summary>
        /// 比较时使用的月份对比值。
        /// </summary>
        public int CompareValueMonth { get; set; }

        /// <summary>
        /// 比较时使用的低边界对比值。
        /// </summary>
        public int CompareValueYearLow { get; set; }

        /// <summary>
        /// 比较时使用的低边界对比值。
        /// </summary>
        public int CompareValueMonthLow { get; set; }

        /// <summary>
        /// 比较时使用的高边界对比值。
        /// </summary>
        public int CompareValueYearTop { get; set; }

        /// <summary>
        /// 比较时使用的高边界对比值。
        /// </summary>
        public int CompareValueMonthTop { get; set; }

        /// <summary>
        /// 比较时是否包含边界低边界数据。
        /// </summary>
        public bool IncludeLow { get; set; }

        /// <summary>
        /// 比较时是否包含边界高边界数据。
        /// </summary>
        public bool IncludeTop { get; set; }

        public override string ToString()
        {
            if (Enabled == false)
                return GetToString_Disable();

            string nameType = GetType().Name;
            string head = GetToStringDefaultHead();

            switch (Compare)
            {
                case ValueCompare.Equal:
                    return head + " = " + CompareValueYear.ToString() + "." + CompareValueMonth.ToString();

                case ValueCompare.StartsWith:
                    return head + (IncludeLow ? " >= " : " > ")
                        + CompareValueYearLow.ToString() + "." + CompareValueMonthLow.ToString();

                case ValueCompare.EndsWith:
                    return head + (IncludeTop ? " <= " : " < ")
                        + CompareValueYearTop.ToString() + "." + CompareValueMonthTop.ToString();

                // The range is written as low, then Bind, then top, with an inclusive or strict
                // sign on each side. StartsWith and EndsWith print only their own bound.
                case ValueCompare.Contains:
                    return nameType + NameInfoSplit
                        + this.CompareValueYearLow.ToString() + "." + CompareValueMonthLow.ToString()
                        + (IncludeLow ? " <= " : " < ")
                        + " " + Bind + (IncludeTop ? " <= " : " < ")
                        + CompareValueYearTop.ToString() + "." + CompareValueMonthTop.ToString();
            }

            return base.ToString();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            // Returning null tells the caller that this node adds no clause.
            if (string.IsNullOrEmpty(Bind) || this.Enabled == false)
                return null;

            // Bind must hold at least two names joined by '.'. No dot at all, or a dot at the
            // start or the end, throws.
            int lastIndexOf = Bind.LastIndexOf(".");
            if (lastIndexOf <= 0 || lastIndexOf == Bind.Length - 1)
                throw new System.Exception("请使用'.'分隔年月");

            //考虑到有时年月在不同的表中，这里允许用bind中用'.'分隔表明 和 字段名。

            string bindM = Bind.Substring(0, lastIndexOf);
            // Splits at the last dot: for Bind "Y.M", bindM is "Y" and bindY is "M".
            string bindY = Bind.Substring(lastIndexOf + 1);

            // If bindM still contains a dot, its prefix is copied onto bindY. For example, "T.Y.M"
            // gives bindM "T.Y" and bindY "T.M", so one table prefix covers both columns.
            int lastIndexOf2 = bindM.LastIndexOf(".");
            if (lastIndexOf2 >= 0)
                bindY = bindM.Substring(0, lastIndexOf2 + 1) + bindY;

            var identM = new IdentityInfo(dbInfo, bindM, bindToFieldName, paras);
            var identY = new IdentityInfo(dbInfo, bindY, bindToFieldName, paras);
            // The bindM column is the one multiplied by 100, so it must hold the year and bindY
            // the month for the expression to match the encoding of the compare values.
            string name = identM.FieldName + " * 100 + " + identY.FieldName;

            //生成带占位符的sql语句。
            switch (Compare)
            {
                // Compare values are written into the SQL as integer literals, not added to paras:
                // year 15 with month 4 becomes 1504. The ordering holds while months stay below
                // 100.
                case ValueCompare.Equal:
                    //根据相等时，要么取 = ，要么用 between 方式效率最高
                    return name + " = " + (CompareValueYear * 100 + CompareValueMonth).ToString();

                case ValueCompare.StartsWith:
                    return name + (IncludeLow ? " >= " : " > ") +
                        (CompareValueYearLow * 100 + CompareValueMonthLow).ToString();        //这样有利于可能利用索引等原因。

                case ValueCompare.EndsWith:
                    return name + (IncludeTop ? " <= " : " < ") +
                        (CompareValueYearTop * 100 + CompareValueMonthTop).ToString();

                // The parentheses keep the two bounds grouped when this clause is joined with
                // other clauses.
                case ValueCompare.Contains:
                    return "(" + name + (IncludeLow ? " >= " : " > ") +
                        (CompareValueYearLow * 100 + CompareValueMonthLow).ToString()
                        + " and " + name + (IncludeTop ? " <= " : " < ") +
                        (CompareValueYearTop * 100 + CompareValueMonthTop).ToString() + ")";

                // Any other enabled Compare value has no SQL form and throws.
                default:
                    throw new System.Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }

        public override bool QueryValue(object value)
        {
            // A single value cannot carry both a year and a month, so this method always throws;
            // DoQuery takes the two values instead.
            throw new System.Exception("不适用的");
        }

        /// <summary>
        /// 用于ADO.NET中数据集的过滤。
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public bool DoQuery(object year, object month)
        {
            // A disabled node filters nothing.
            if (Enabled == false)
                return true;

            // These are unboxing casts, so the arguments must be boxed int values. Null, DBNull or
            // a boxed long throws.
            int year0 = (int)year;
            int month0 = (int)month;

            switch (Compare)
            {
                case ValueCompare.Equal:
                    return (year0 == CompareValueYear && month0 == CompareValueMonth);

                case ValueCompare.StartsWith:
                    // A later year passes whatever its month. The same year passes only with a
                    // later month, and the exact low pair passes only when IncludeLow is set. With
                    // an exclusive low of 15.4, both 16.1 and 15.5 pass but 15.4 fails.
                    return (year0 > CompareValueYearLow || (year0 == CompareValueYearLow && month0 > CompareValueMonthLow)
                        || (IncludeLow && year0 == CompareValueYearLow && month0 == CompareValueMonthLow));

                case ValueCompare.EndsWith:
                    // This mirrors the lower-bound test against the top pair, with IncludeTop
                    // deciding whether the exact top pair passes.
                    return (year0 < CompareValueYearTop || (year0 == CompareValueYearTop && month0 < CompareValueMonthTop)
                        || (IncludeTop && year0 == CompareValueYearTop && month0 == CompareValueMonthTop));

                case ValueCompare.Contains:
                    // Both bound tests must hold, matching the two-sided SQL clause from
                    // GetSqlWhere.
                    return ((year0 > CompareValueYearLow || (year0 == CompareValueYearLow && month0 > CompareValueMonthLow)
                        || (IncludeLow && year0 == CompareValueYearLow && month0 == CompareValueMonthLow))
                        && (year0 < CompareValueYearTop || (year0 == CompareValueYearTop && month0 < CompareValueMonthTop)
                        || (IncludeTop && year0 == CompareValueYearTop && month0 == CompareValueMonthTop)));

                default:
                    throw new System.Exception("程序错误！");
            }
        }
    }
}
