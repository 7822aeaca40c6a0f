/*
 * Guid comparison that can bind several properties at once: Bind holds a comma-separated list, and
 * the SQL matches when any listed property is equal to (or differs from) CompareValue. GetSqlWhere
 * builds a WhereNodeGuid for each non-blank name and joins their fragments with or, adding
 * parentheses when more than one. QueryValue and ToString do not split Bind; QueryValue tests one
 * supplied value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class WhereNodeGuidMultiattribute : WhereNodeBase
    {
        public WhereNodeGuidMultiattribute()
        {
        }

        public WhereNodeGuidMultiattribute(string bind, Guid value)
        {
            Bind = bind;
            Compare = GuidCompare.Equal;
            CompareValue = value;
        }

        /// <summary>
        /// Compare values of zero or below disable the node, so ToString, GetSqlWhere and
        /// QueryValue return their neutral results.
        /// </summary>
        public override bool Enabled //无效比较
        {
            get { return Compare > 0; }
        }

        public GuidCompare Compare { get; set; }

        public Guid CompareValue { get; set; }

        public override string ToString()
        {
            if (!Enabled)
                return GetToString_Disable();

            string infoStr = GetToStringDefaultHead(); //绑定属性
            switch (Compare)
            {
                case GuidCompare.Equal:
                    return infoStr + " = " + CompareValue.ToString();
                case GuidCompare.UnEqual:
                    return infoStr + " <> " + CompareValue.ToString();
                default:
                    break;
            }
            return base.ToString();
        }

        public override string GetSqlWhere(DB.IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo,
                                           IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            // Blank entries from stray commas are skipped below and are not counted, so "A, ,B"
            // yields two binds.
            string[] bindList = Bind.Split(',');

            int bindCount = 0;

            string red = null;

            foreach (string item in bindList)
            {
                string subWhere = item.Trim();
                if (!string.IsNullOrEmpty(subWhere))
                {
                    bindCount++;

                    // The or joiner is added only after a non-empty fragment, so the first
                    // fragment is never preceded by or.
                    red = string.IsNullOrEmpty(red) ? null : red + " or ";

                    // Each property gets its own single-bind node with the same comparison, which
                    // resolves the field name and adds any parameters to the shared paras list.
                    WhereNodeGuid clone = new WhereNodeGuid()
                         {
                             Bind = subWhere,
                             Compare = Compare,
                             CompareValue = CompareValue,
                         };
                    red += clone.GetSqlWhere(dbInfo, bindToFieldInfo, paras);
                }
            }

            // Example: Bind "A,B" gives "(sqlA or sqlB)", keeping the or group intact inside a
            // larger and; "A," counts one bind and gets no parentheses.
            if (bindCount > 1)
                red = "(" + red + ")";

            return red;
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;

            // A value that cannot be converted becomes Guid.Empty, so it matches UnEqual unless
            // CompareValue is Guid.Empty itself.
            Guid curValue = ExConvert.TryToGuid(value, Guid.Empty);

            switch (Compare)
            {
                case GuidCompare.Equal:
                    return curValue == CompareValue;
                case GuidCompare.UnEqual:
                    return curValue != CompareValue;
                default:
                    // Enabled has already ruled out values of zero or below, so only a positive
                    // Compare other than Equal or UnEqual reaches here.
                    throw new Exception("程序错误！");
            }
        }
    }
}
