/*
 * Filter condition that compares a bound code field with a value, either exactly or by prefix, or
 * excludes a prefix. ToString renders a readable form with the value written inline. GetSqlWhere
 * instead builds a parameterized SQL fragment and appends the matching parameter to the shared
 * paras list, so the returned text is valid only together with that list. The node takes effect
 * only when a comparison above Disabled and a non-empty value are both set; otherwise ToString
 * gives the disabled text and GetSqlWhere gives null.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class WhereNodeCode_Tree : WhereNodeBase
    {
        private CodeCompare_Tree compare;
        public CodeCompare_Tree Compare
        {
            get { return compare; }
            set { compare = value; }
        }

        private string compareValue;
        public string CompareValue
        {
            get { return compareValue; }
            set { compareValue = value; }
        }

        public override bool Enabled
        {
            get
            {
                // Compare values at or below Disabled switch the node off, and so does a null or
                // empty value.
                return (Compare > CodeCompare_Tree.Disabled)
                    && (!string.IsNullOrEmpty(CompareValue));
            }
        }

        public WhereNodeCode_Tree()
            : base()
        { }

        public WhereNodeCode_Tree(string bind, string value)
            : base()
        {
            Bind = bind;
            // Defaults to a prefix match, so new WhereNodeCode_Tree(bind, "01") matches codes
            // starting with 01, such as 01 and 0103.
            Compare = CodeCompare_Tree.Include;
            CompareValue = value;
        }

        public override string ToString()
        {
            if (Enabled)
            {
                switch (Compare)
                {
                    case CodeCompare_Tree.Equal: return GetToStringDefaultHead() + " = '" + CompareValue + "'";
                    case CodeCompare_Tree.Include: return GetToStringDefaultHead() + " like '" + CompareValue + "%'";
                    case CodeCompare_Tree.UnInclude: return GetToStringDefaultHead() + " not like '" + CompareValue + "%'";
                    default: throw new Exception("程序错误！");
                }
            }
            else
            {
                return GetToString_Disable();
            }
        }

        public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            // When the node is unbound or disabled, nothing is added to paras, and callers must
            // skip the null fragment.
            if (string.IsNullOrEmpty(Bind) || !Enabled) return null;
            // IdentityInfo supplies the field name, the parameter name and the placeholder used in
            // the SQL text.
            var ii = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);

            switch (Compare)
            {
                case CodeCompare_Tree.Equal:
                    paras.Add(new KeyValue<string, object>(ii.ParaName, CompareValue));
                    return ii.FieldName + " = " + ii.ParaIdentity;

                case CodeCompare_Tree.Include:
                    // The % wildcard goes into the parameter value and not into the SQL text: the
                    // value 01 binds as 01%.
                    paras.Add(new KeyValue<string, object>(ii.ParaName, CompareValue + "%"));
                    return ii.FieldName + " like " + ii.ParaIdentity;

                case CodeCompare_Tree.UnInclude:
                    paras.Add(new KeyValue<string, object>(ii.ParaName, CompareValue + "%"));
                    // The whole like expression is negated, so 01 binds as 01% and excludes 01 and
                    // every code beginning with it.
                    return "not " + ii.FieldName + " like " + ii.ParaIdentity;

                default:
                    throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }
    }
}
