/*
 * Filters on a single decimal property in the same way as the DateTime node: one ValueCompare
 * choice picks equal, not equal, lower bound, upper bound or an inclusive or exclusive range.
 * GetSqlWhere writes the condition as SQL with placeholders and pushes the matching values onto
 * the shared parameter list. QueryValue repeats the test on a value already in memory. Unlike the
 * DateTime node, ToString throws for an enabled Compare it does not recognise. The class is marked
 * Serializable, so its property values can be kept and restored with the node.
 */
using System;
using System.Collections.Generic;
using System.Data;

using TorsaRen.DB;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// decimal类型属性的Where设置点
    /// </summary>
    [Serializable]
    public class WhereNodeDecimal : WhereNodeBase
    {
        /// <summary>
        /// Compare stays at its default of zero, which Enabled treats as off.
        /// </summary>
        public WhereNodeDecimal()
        {
        }

        /// <summary>
        /// 构造函数，创建一个进行等于比较的节点
        /// </summary>
        /// <param name="bind">参照的属性名</param>
        /// <param name="value">比较的属性</param>
        public WhereNodeDecimal(string bind, decimal value)
        {
            // Equal nodes leave both include flags false; only the range constructor sets them.
            this.Bind = bind;

            this.Compare = ValueCompare.Equal;
            this.CompareValue = value;
        }

        /// <summary>
        /// 构造函数，创建一个进行范围比较的节点
        /// </summary>
        /// <param name="bind">参照的属性名</param>
        /// <param name="low">low</param>
        /// <param name="top">top</param>
        public WhereNodeDecimal(string bind, decimal low, decimal top)
        {
            this.Bind = bind;

            this.Compare = ValueCompare.Contains;
            this.CompareValueLow = low;
            this.CompareValueTop = top;

            // The range starts closed at both ends: low=1, top=5 matches 1 through 5 inclusive.
            this.IncludeLow = true;
            this.IncludeTop = true;
        }

        public override bool Enabled
        {
            get
            {
                // Uses the underlying enum number: zero or negative disables the node in SQL,
                // in-memory tests and text output.
                return this.Compare > 0;
            }
        }

        /// <summary>
        /// 应用的比较符号
        /// </summary>
        public ValueCompare Compare { get; set; }

        /// <summary>
        /// 比较属性值
        /// </summary>
        /// <remarks>只有当比较符号不是Contains的时候有效</remarks>
        public decimal CompareValue { get; set; }
        /// <summary>
        /// 值范围的下限
        /// </summary>
        public decimal CompareValueLow { get; set; }
        /// <summary>
        /// 值范围的上限
        /// </summary>
        public decimal CompareValueTop { get; set; }

        public bool IncludeLow { get; set; }
        public bool IncludeTop { get; set; }

        public override string ToString()
        {
            if (!this.Enabled)
                return GetToString_Disable();

            string className = this.GetType().Name;

            string head = this.GetToStringDefaultHead();

            switch (this.Compare)
            {
                case ValueCompare.Equal: return head + " = " + CompareValue.ToString();
                case ValueCompare.UnEqual: return head + " <> " + CompareValue.ToString();

                case ValueCompare.Contains:
                    // The text reads low, operator, bind name, operator, top, for example "1 <=
                    // Price <= 5" after the class-name prefix.
                    return className + NameInfoSplit + this.CompareValueLow.ToString()
                        + (this.IncludeLow ? " <= " : " < ") + " " + this.Bind + (this.IncludeTop ? " <= " : " < ") + this.CompareValueTop.ToString();
                case ValueCompare.StartsWith:
                    return head + (this.IncludeLow ? " >= " : " > ") + this.CompareValueLow.ToString();
                case ValueCompare.EndsWith:
                    return head + (this.IncludeTop ? " <= " : " < ") + this.CompareValueTop.ToString();
                default:
                    // Enabled comparisons with no case above stop here rather than falling back to
                    // the base text.
                    throw new System.Exception("程序错误！");
            }
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName,
            IList<Tuple<string, object, DbType?>> paras)
        {
            // A missing bind name or a disabled node returns null, meaning no condition is added
            // and no parameter is pushed.
            if (string.IsNullOrEmpty(this.Bind) || !this.Enabled)
                return null;
            // IdentityInfo resolves the bind name to the column name and the parameter naming for
            // this call, and reports whether the column accepts NULL.
            IdentityInfo identInfo = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            switch (this.Compare)
            {
                case ValueCompare.Equal:
                    // Every branch appends its values before returning, so the list order follows
                    // the order in which fragments are generated.
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValue, null));

                    // Decimal equality ignores scale, so 0.00 also counts as zero. On a nullable
                    // column, zero then matches NULL rows as well: "(F = P or F is null)".
                    if (identInfo.IsNullable && this.CompareValue == decimal.Zero)
                        return "(" + identInfo.FieldName + " = " + identInfo.ParaIdentity
                            + " or " + identInfo.FieldName + " is null)";

                    return identInfo.FieldName + " = " + identInfo.ParaIdentity;

                case ValueCompare.UnEqual:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValue, null));
                    return identInfo.FieldName + " <> " + identInfo.ParaIdentity;

                case ValueCompare.StartsWith:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValueLow, null));
                    // IncludeLow picks between ">= " and "> "; StartsWith uses only
                    // CompareValueLow.
                    return identInfo.FieldName + " >" + (this.IncludeLow ? "= " : " ") + identInfo.ParaIdentity;

                case ValueCompare.EndsWith:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValueTop, null));
                    // EndsWith uses only CompareValueTop, with IncludeTop picking between "<= "
                    // and "< ".
                    return identInfo.FieldName + " <" + (this.IncludeTop ? "= " : " ") + identInfo.ParaIdentity;

                case ValueCompare.Contains:
                    // The two range values share a base name with the suffixes "Low" and "Top",
                    // which the placeholders below must mirror.
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName + "Low", this.CompareValueLow, null));
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName + "Top", this.CompareValueTop, null));

                    // Example: IncludeLow false and IncludeTop true give "(F > PLow and F <=
                    // PTop)".
                    return "(" + identInfo.FieldName + " >" + (this.IncludeLow ? "= " : " ") + identInfo.ParaIdentity + "Low and "
                        + identInfo.FieldName + " <" + (this.IncludeTop ? "= " : " ") + identInfo.ParaIdentity + "Top)";
                default:
                    throw new System.Exception("程序错误，未知的比较符： " + this.Compare.ToString());
            }
        }

        public override bool QueryValue(object value)
        {
            if (!this.Enabled)
                return true;

            // Unboxing needs an actual boxed decimal; a boxed int or double, or null, throws here.
            var tvalue = (Decimal)value;

            switch (this.Compare)
            {
                case ValueCompare.Equal: return tvalue == this.CompareValue;
                case ValueCompare.UnEqual: return tvalue != this.CompareValue;

                // Example: low=10, top=20, both inclusive: 10 and 20 pass, 9.99 and 20.01 fail.
                // Clearing IncludeLow makes 10 fail.
                case ValueCompare.Contains: return (tvalue > this.CompareValueLow || (this.IncludeLow && tvalue == this.CompareValueLow))
                                && (tvalue < this.CompareValueTop || (this.IncludeTop && tvalue == this.CompareValueTop));

                case ValueCompare.StartsWith: return (tvalue > this.CompareValueLow || (this.IncludeLow && tvalue == this.CompareValueLow));
                case ValueCompare.EndsWith: return (tvalue < this.CompareValueTop || (this.IncludeTop && tvalue == this.CompareValueTop));
                default:
                    throw new System.Exception("程序错误！");
            }
        }
    }
}
