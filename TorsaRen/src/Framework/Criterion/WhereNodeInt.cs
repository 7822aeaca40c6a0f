/*
 * Represents one integer condition on a bound field and renders it three ways: readable text
 * (ToString), a SQL WHERE fragment (GetSqlWhere) and an in-memory test (QueryValue). All three
 * read the same Compare setting. Equal and UnEqual use the single CompareValue, StartsWith uses
 * the lower bound, EndsWith the upper bound and Contains both. IncludeLow and IncludeTop decide
 * whether each bound itself counts as a match. The value constructors preset Equal or an inclusive
 * Contains range, while the parameterless one leaves Compare at its default zero, so that node
 * stays disabled until Compare is set.
 */
namespace TorsaRen.Framework.Criterion
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using TorsaRen.DB;
    using TorsaRen.Extend;

    #region Define WhereNodeInt type.
    [Serializable]
    public class WhereNodeInt : WhereNodeBase
    {
        #region Construct.
        public WhereNodeInt()
        {
        }


        public WhereNodeInt(string bind, long value)
        {
            Bind = bind;
            Compare = ValueCompare.Equal;
            CompareValue = value;
        }

        /// <summary>
        /// The enum goes through Convert.ToInt32, so the condition compares the member's underlying
        /// number rather than its name.
        /// </summary>
        public WhereNodeInt(string bind, Enum value)
        {
            Bind = bind;
            Compare = ValueCompare.Equal;
            CompareValue = Convert.ToInt32(value);
        }

        /// <summary>
        /// Both bounds start inclusive, so (bind, 1, 5) matches 1 through 5; clear IncludeLow or
        /// IncludeTop afterwards to exclude an edge.
        /// </summary>
        public WhereNodeInt(string bind, long low, long top)
        {
            Bind = bind;
            Compare = ValueCompare.Contains;
            CompareValueLow = low;
            CompareValueTop = top;
            IncludeLow = true;
            IncludeTop = true;
        }
        #endregion


        #region Properties.
        /// <summary>
        /// Compare values at or below zero, including the default, mark the node disabled, and
        /// every method below then returns early.
        /// </summary>
        public override bool Enabled { get { return Compare > 0; } }

        /// <summary>
        /// 设置比较符
        /// </summary>
        public ValueCompare Compare { get; set; }

        /// <summary>
        /// 正常比较时的参考值
        /// </summary>
        public long CompareValue { get; set; }

        /// <summary>
        /// 用于比较区间时的下限
        /// </summary>
        public long CompareValueLow { get; set; }

        /// <summary>
        /// 用于比较区间时的上限
        /// </summary>
        public long CompareValueTop { get; set; }

        /// <summary>
        /// 下限是否包含边界
        /// </summary>
        public bool IncludeLow { get; set; }

        /// <summary>
        /// 上限是否包含边界
        /// </summary>
        public bool IncludeTop { get; set; }
        #endregion

        #region Interface Expand.
        public override string ToString()
        {
            // A disabled node prints the base class's disabled form instead of any comparison.
            if (!Enabled)
                return GetToString_Disable();

            string name = GetType().Name;
            string head = GetToStringDefaultHead();
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return head + " = " + CompareValue.ToString();
                case ValueCompare.UnEqual:
                    return head + " <> " + CompareValue.ToString();
                // Range text puts Bind between the two bounds, e.g. Low 1, Top 5, IncludeTop false
                // gives '1 <=  Age < 5' after the type name and NameInfoSplit.
                case ValueCompare.Contains:
                    return name + NameInfoSplit
                         + CompareValueLow.ToString()
                         + (IncludeLow ? " <= " : " < ") + " " + Bind
                         + (IncludeTop ? " <= " : " < ")
                         + CompareValueTop.ToString();

                case ValueCompare.StartsWith:
                    return head
                         + (IncludeLow ? " >= " : " > ")
                         + CompareValueLow.ToString();

                case ValueCompare.EndsWith:
                    return head
                         + (IncludeTop ? " <= " : " < ")
                         + CompareValueTop.ToString();
            }

            // A Compare value not handled above falls back to the base text.
            return base.ToString();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            // Null means no condition and is returned for an empty Bind or a disabled node, so
            // callers must expect a null fragment.
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            var identity = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);

            switch (Compare)
            {
                // Only Equal passes its value through paras; every other case writes the number
                // straight into the SQL text.
                case ValueCompare.Equal:
                    paras.Add(new Tuple<string, object, DbType?>(identity.ParaName, CompareValue, null));
                    if (identity.IsNullable && CompareValue == 0)
                        return "(" + identity.FieldName + " = " + identity.ParaIdentity + " or " + identity.FieldName + " is null)";
                    else
                        return identity.FieldName + " = " + identity.ParaIdentity;

                case ValueCompare.UnEqual:
                    return identity.FieldName + " <> " + CompareValue.ToString();

                case ValueCompare.StartsWith:
                    return identity.FieldName + " >" + (IncludeLow ? "= " : " ") + CompareValueLow.ToString();

                case ValueCompare.EndsWith:
                    return identity.FieldName + " <" + (IncludeTop ? "= " : " ") + CompareValueTop.ToString();

                // Example: Low 1, Top 5, IncludeLow true, IncludeTop false yields '(F >= 1 and F <
                // 5)'.
                case ValueCompare.Contains:
                    return "("
                         + identity.FieldName
                         + " >" + (IncludeLow ? "= " : " ") + CompareValueLow.ToString()
                         + " and "
                         + identity.FieldName
                         + " <" + (IncludeTop ? "= " : " ") + CompareValueTop.ToString()
                         + ")";
            }

            throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
        }

        public override bool QueryValue(object value)
        {
            // A disabled node accepts every value, which matches the null fragment GetSqlWhere
            // returns for it.
            if (!Enabled)
                return true;

            // The input is converted with TryToInt64 before being compared with the long settings.
            var val = value.TryToInt64();
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return val == CompareValue;

                case ValueCompare.UnEqual:
                    return val != CompareValue;

                case ValueCompare.Contains:
                    // && binds tighter than ||, so each side reads 'strictly past the bound, or
                    // equal when that bound is included'; with Low 3 and IncludeLow false, the
                    // value 3 fails.
                    return ((val > CompareValueLow || IncludeLow && val == CompareValueLow)
                         && (val < CompareValueTop || IncludeTop && val == CompareValueTop));

                case ValueCompare.StartsWith:
                    return val > CompareValueLow || IncludeLow && val == CompareValueLow;

                case ValueCompare.EndsWith:
                    return val < CompareValueTop || IncludeTop && val == CompareValueTop;
            }

            // Reached only for an enabled Compare value that none of the cases above handles.
            throw new Exception("程序错误！");
        }
        #endregion
    }
    #endregion
}
