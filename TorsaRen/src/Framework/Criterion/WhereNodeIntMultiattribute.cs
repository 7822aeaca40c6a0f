/*
 * Applies the same integer condition as WhereNodeInt to several fields named in one
 * comma-separated Bind string. Its text output and in-memory test mirror WhereNodeInt. GetSqlWhere
 * instead builds a temporary WhereNodeInt for each named field, copies every comparison setting
 * into it, and joins the fragments with 'or'. All children write into the same paras list, so an
 * Equal condition adds one parameter per field.
 */
namespace TorsaRen.Framework.Criterion
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using TorsaRen.DB;
    using TorsaRen.Extend;

    #region Define WhereNodeIntMultiattribute type.
    [Serializable]
    public class WhereNodeIntMultiattribute : WhereNodeBase
    {
        #region Construct.
        /// <summary>
        /// 多属性的意思就是说Bind属性可以绑定多个字段
        /// </summary>
        public WhereNodeIntMultiattribute()
        {
        }


        /// <summary>
        /// Bind may hold several comma-separated field names, e.g. 'A,B', each tested for equality
        /// with value.
        /// </summary>
        public WhereNodeIntMultiattribute(string bind, long value)
        {
            Bind = bind;
            Compare = ValueCompare.Equal;
            CompareValue = value;
        }

        /// <summary>
        /// 多属性的意思就是说Bind属性可以绑定多个字段
        /// </summary>
        public WhereNodeIntMultiattribute(string bind, long low, long top)
        {
            // Both bounds start inclusive, as in the single-field node.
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
        /// Disabled whenever Compare is zero or below, which is the default after the parameterless
        /// constructor.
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
                case ValueCompare.Contains:
                    // Range text prints the whole Bind string, commas included, between the
                    // bounds.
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

            return base.ToString();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            // Null is returned for an empty Bind or a disabled node before any splitting happens.
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            // Example: 'A, ,B' splits into three entries; the blank one is skipped, so only two
            // fields are counted.
            string[] binds = Bind.Split(',');
            int fieldCount = 0;
            string name = null;
            foreach (string content in binds)
            {
                // Trimmed names are used to skip empty entries. Each child node receives the
                // trimmed text.
                string bind = content.Trim();
                if (string.IsNullOrEmpty(bind))
                    continue;

                ++fieldCount;
                // For the first field name stays null; each later field appends ' or ' to the text
                // so far, so 'A <> 1' grows into 'A <> 1 or B <> 1'.
                name = string.IsNullOrEmpty(name) ? null : name + " or ";
                var node = new WhereNodeInt()
                {
                    Bind = bind,
                    Compare = Compare,
                    CompareValue = CompareValue,
                    CompareValueLow = CompareValueLow,
                    CompareValueTop = CompareValueTop,
                    IncludeLow = IncludeLow,
                    IncludeTop = IncludeTop,
                };
                name = name + node.GetSqlWhere(dbInfo, bindToFieldInfo, paras);
            }

            // Parentheses are added only for two or more fields, keeping the or-chain grouped
            // inside a larger WHERE; a single field returns its fragment bare, and no usable names
            // returns null.
            if (fieldCount > 1)
                name = "(" + name + ")";
            return name;
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;

            // QueryValue tests one value against the settings and does not look at the individual
            // bound fields.
            var val = value.TryToInt64();
            switch (Compare)
            {
                case ValueCompare.Equal:
                    return val == CompareValue;

                case ValueCompare.UnEqual:
                    return val != CompareValue;

                case ValueCompare.Contains:
                    return ((val > CompareValueLow || IncludeLow && val == CompareValueLow)
                         && (val < CompareValueTop || IncludeTop && val == CompareValueTop));

                case ValueCompare.StartsWith:
                    return val > CompareValueLow || IncludeLow && val == CompareValueLow;

                case ValueCompare.EndsWith:
                    return val < CompareValueTop || IncludeTop && val == CompareValueTop;
            }

            throw new Exception("程序错误！");
        }
        #endregion
    }
    #endregion
}
