/*
 * Filters on the length of a string field rather than its value. ToString, GetSqlWhere and
 * QueryValue share the Compare, value and bound settings the same way the integer nodes do.
 * ToString appends '.Length' to the field text, GetSqlWhere wraps the column in the dialect's
 * length function, and QueryValue measures the string it is given. Every SQL case writes its
 * number directly into the text, and none of them adds an entry to paras.
 */
namespace TorsaRen.Framework.Criterion
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using TorsaRen.DB;

    #region Define WhereNodeStringLen type.
    [Serializable]
    public class WhereNodeStringLen : WhereNodeBase
    {
        #region Construct.
        public WhereNodeStringLen()
        {
        }


        /// <summary>
        /// Starts as an exact-length test, e.g. (bind, 0) matches empty strings, and QueryValue
        /// also treats null as length 0.
        /// </summary>
        public WhereNodeStringLen(string bind, int length)
        {
            Bind = bind;
            Compare = ValueCompare.Equal;
            CompareValue = length;
        }
        #endregion


        #region Properties.
        /// <summary>
        /// Besides a positive Compare, CompareValue must be zero or more; this check applies to
        /// every Compare, so a negative CompareValue disables even a range test.
        /// </summary>
        public override bool Enabled { get { return Compare > 0 && CompareValue >= 0; } }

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
            if (!Enabled)
                return GetToString_Disable();

            string name = GetType().Name;
            // Each text form below is built on the field text plus '.Length', so StartsWith with
            // Low 3 and IncludeLow true ends in '.Length >= 3'.
            string head = GetToStringDefaultHead() + ".Length";
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return head + " = " + CompareValue.ToString();
                case ValueCompare.UnEqual:
                    return head + " <> " + CompareValue.ToString();
                case ValueCompare.Contains:
                    return name + NameInfoSplit
                         + CompareValueLow.ToString()
                         + (IncludeLow ? " <= " : " < ") + " " + Bind + ".Length"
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

            return base.ToString();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            // Null, meaning no condition, is returned for an empty Bind or a disabled node.
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            var identity = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);
            // The length function name comes from a table indexed by the dialect Kind, which has an
            // entry for every Kind. Example: column c becomes len(c) on SQL Server.
            identity.FieldName = Extend.DB.ExSql.cStrLengthFun[(int)dbInfo.Kind] + "(" + identity.FieldName + ")";
            // From here FieldName holds the length expression, so each case compares lengths, not
            // values.
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return identity.FieldName + " = " + CompareValue.ToString();

                case ValueCompare.UnEqual:
                    return identity.FieldName + " <> " + CompareValue.ToString();

                case ValueCompare.StartsWith:
                    return identity.FieldName + " >" + (IncludeLow ? "= " : " ") + CompareValueLow.ToString();

                case ValueCompare.EndsWith:
                    return identity.FieldName + " <" + (IncludeTop ? "= " : " ") + CompareValueTop.ToString();

                // Example: Low 2, Top 10, both bounds included, gives '(L >= 2 and L <= 10)' where
                // L is the wrapped column.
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
            if (!Enabled)
                return true;

            // A null string counts as length 0, so an Equal 0 test accepts null as well as the
            // empty string.
            int val = (string)value == null ? 0 : ((string)value).Length;
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return val == CompareValue;

                case ValueCompare.UnEqual:
                    return val != CompareValue;

                case ValueCompare.Contains:
                    // Bounds work as in the integer node: with Low 1 and Top 3 both included,
                    // 'abc' (length 3) passes and 'abcd' fails.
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
