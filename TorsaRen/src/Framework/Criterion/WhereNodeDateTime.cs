/*
 * Filters on a single DateTime property by one comparison kind: equal, not equal, lower bound
 * (StartsWith), upper bound (EndsWith) or a two-sided range (Contains). GetSqlWhere turns the node
 * into a parameterised SQL fragment and appends the parameter values to the caller's list.
 * QueryValue applies the same test to an in-memory value. ToString gives a readable form of the
 * condition. A Compare value of zero or below disables the node, so GetSqlWhere returns null and
 * QueryValue lets every value through.
 */
using System;
using System.Data;
using System.Collections.Generic;

using TorsaRen.DB;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// DateTime类型属性的Where设置点
    /// </summary>
    public class WhereNodeDateTime : WhereNodeBase
    {
        /// <summary>
        /// Leaves Compare at its default of zero, so the node stays disabled until Compare is set.
        /// </summary>
        public WhereNodeDateTime()
        {
        }

        /// <summary>
        /// 构造函数，创建一个进行等于比较的节点
        /// </summary>
        /// <param name="bind">参照的属性名</param>
        /// <param name="value">比较的属性</param>
        public WhereNodeDateTime(string bind, System.DateTime value)
        {
            // IncludeLow and IncludeTop stay false here; they only matter if Compare is later
            // changed to a bound or range.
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
        public WhereNodeDateTime(string bind, System.DateTime low, System.DateTime top)
        {
            this.Bind = bind;

            this.Compare = ValueCompare.Contains;
            this.CompareValueLow = low;
            this.CompareValueTop = top;

            // Both ends start inclusive, so the range low=T1, top=T2 becomes "F >= P Low and F <=
            // P Top" unless a flag is cleared afterwards.
            this.IncludeLow = true;
            this.IncludeTop = true;
        }

        public override bool Enabled
        {
            get
            {
                // Depends on the underlying enum number, so any ValueCompare member with value
                // zero or below turns the whole condition off.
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
        public System.DateTime CompareValue { get; set; }
        /// <summary>
        /// 值范围的下限
        /// </summary>
        public System.DateTime CompareValueLow { get; set; }
        /// <summary>
        /// 值范围的上限
        /// </summary>
        public System.DateTime CompareValueTop { get; set; }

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
                    // Range form puts the bound name between the two limits, with each operator
                    // chosen by its own include flag.
                    return className + NameInfoSplit + this.CompareValueLow.ToString()
                        + (this.IncludeLow ? " <= " : " < ") + " " + this.Bind + (this.IncludeTop ? " <= " : " < ") + this.CompareValueTop.ToString();
                case ValueCompare.StartsWith:
                    return head + (this.IncludeLow ? " >= " : " > ") + this.CompareValueLow.ToString();
                case ValueCompare.EndsWith:
                    return head + (this.IncludeTop ? " <= " : " < ") + this.CompareValueTop.ToString();
            }
            // Only reached for an enabled Compare that no case above handles.
            return base.ToString();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName,
            IList<Tuple<string, object, DbType?>> paras)
        {
            // A null result means no condition, so callers must skip it rather than join it into
            // the WHERE clause.
            if (string.IsNullOrEmpty(this.Bind) || !this.Enabled)
                return null;
            // IdentityInfo is built from the dialect, the bind name, the mapping delegate and the
            // current parameter list; it supplies the column name, the parameter name, its
            // placeholder text and whether the column is nullable.
            IdentityInfo identInfo = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            switch (this.Compare)
            {
                case ValueCompare.Equal:

                    // The value is registered before the SQL text is built, so the list and the
                    // placeholder stay paired in every branch.
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValue, null));

                    // default(DateTime) is DateTime.MinValue; on a nullable column, comparing with
                    // it also matches NULL rows, giving "(F = P or F is null)".
                    if (identInfo.IsNullable && this.CompareValue == default(DateTime))
                        return "(" + identInfo.FieldName + " = " + identInfo.ParaIdentity + " or " + identInfo.FieldName + " is null)";
                    else
                        return identInfo.FieldName + " = " + identInfo.ParaIdentity;

                case ValueCompare.UnEqual:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValue, null));
                    return identInfo.FieldName + " <> " + identInfo.ParaIdentity;

                case ValueCompare.StartsWith:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValueLow, null));

                    // " >" followed by "= " or " " gives " >= " when IncludeLow is set, otherwise
                    // " > ".
                    return identInfo.FieldName + " >" + (this.IncludeLow ? "= " : " ") + identInfo.ParaIdentity;

                case ValueCompare.EndsWith:
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName, this.CompareValueTop, null));

                    return identInfo.FieldName + " <" + (this.IncludeTop ? "= " : " ") + identInfo.ParaIdentity;

                case ValueCompare.Contains:
                    // A range needs two parameters, so the same base name gets the suffixes "Low"
                    // and "Top". The placeholders below append the same suffixes to ParaIdentity
                    // so they match these names.
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName + "Low", this.CompareValueLow, null));
                    paras.Add(new Tuple<string, object, DbType?>(identInfo.ParaName + "Top", this.CompareValueTop, null));

                    // Example: with IncludeLow true and IncludeTop false this gives "(F >= PLow
                    // and F < PTop)"; the brackets keep the pair together when it is joined with
                    // other conditions.
                    return "(" + identInfo.FieldName + " >" + (this.IncludeLow ? "= " : " ") + identInfo.ParaIdentity + "Low and "
                        + identInfo.FieldName + " <" + (this.IncludeTop ? "= " : " ") + identInfo.ParaIdentity + "Top)";
                default:
                    throw new System.Exception("程序错误，未知的比较符： " + this.Compare.ToString());
            }
        }

        public override bool QueryValue(object value)
        {
            // A disabled node places no limit, so every value passes.
            if (!this.Enabled)
                return true;

            // The argument must be a boxed DateTime; a null or any other boxed type makes the cast
            // throw.
            var tvalue = (System.DateTime)value;

            switch (this.Compare)
            {
                case ValueCompare.Equal: return tvalue == this.CompareValue;
                case ValueCompare.UnEqual: return tvalue != this.CompareValue;

                // Each bound is met when the value is strictly past it, or equal to it when that
                // end is inclusive. Example: low=1 Jan, top=31 Jan, IncludeTop false: 31 Jan fails
                // and 15 Jan passes.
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
