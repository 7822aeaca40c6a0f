/*
 * String conditions. WhereNodeString does the actual work: = or <> for Equal and UnEqual, and like
 * with % wildcards for the other modes, plus case-insensitive matching in memory.
 * WhereNodeStringContains, its subclass WhereNodeStringMultiattribute, and WhereNodeCode_String
 * each build a temporary WhereNodeString and delegate to it, so changes to WhereNodeString reach
 * all of them. The classes differ mainly in what makes them enabled: Compare > 0 for
 * WhereNodeString, non-empty text for the Contains pair, and both for the code node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 字符串条件。Contains/StartsWith/EndsWith 用 like；内存比较与常见库排序规则一样不分大小写，null 视同空串。
    /// </summary>
    [Serializable]
    public class WhereNodeString : WhereNodeBase
    {
        public WhereNodeString()
        {
        }

        public WhereNodeString(string bind, string value)
        {
            Bind = bind;
            // The two-argument constructor always compares for equality.
            Compare = StringCompare.Equal;
            CompareValue = value;
        }

        public StringCompare Compare { get; set; }

        public string CompareValue { get; set; }

        public override bool Enabled => Compare > 0;

        public override string ToString()
        {
            return Enabled ? GetToStringDefaultHead() + " " + Compare + " '" + CompareValue + "'" : GetToString_Disable();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            var id = new IdentityInfo(dbInfo, Bind, bindToFieldInfo, paras);
            // A null CompareValue is queried as an empty string.
            string v = CompareValue ?? "";
            switch (Compare)
            {
                case StringCompare.Equal:
                    // DbType is left null here, so the parameter's type is not fixed by this node.
                    paras.Add(new Tuple<string, object, DbType?>(id.ParaName, v, null));
                    // 可空列上查空串时，null 也算
                    if (id.IsNullable && v.Length == 0)
                        return "(" + id.FieldName + " = " + id.ParaIdentity + " or " + id.FieldName + " is null)";
                    return id.FieldName + " = " + id.ParaIdentity;
                case StringCompare.UnEqual:
                    paras.Add(new Tuple<string, object, DbType?>(id.ParaName, v, null));
                    // In SQL a NULL column satisfies neither = nor <>.
                    return id.FieldName + " <> " + id.ParaIdentity;
                case StringCompare.Contains:
                    // Characters such as % or _ inside CompareValue keep their like meaning.
                    v = "%" + v + "%";
                    break;
                case StringCompare.StartsWith:
                    v = v + "%";
                    break;
                case StringCompare.EndsWith:
                    v = "%" + v;
                    break;
                default:
                    throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
            // One parameter is added for the three like modes, after the wildcards are applied.
            paras.Add(new Tuple<string, object, DbType?>(id.ParaName, v, null));
            return id.FieldName + " like " + id.ParaIdentity;
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;
            // Non-string values are compared by their ToString text.
            string s = value == null ? "" : value.ToString();
            string v = CompareValue ?? "";
            const StringComparison ci = StringComparison.OrdinalIgnoreCase;
            switch (Compare)
            {
                case StringCompare.Equal: return string.Equals(s, v, ci);
                case StringCompare.UnEqual: return !string.Equals(s, v, ci);
                // An empty CompareValue makes Contains, StartsWith and EndsWith match every value,
                // because IndexOf returns 0 for the empty string.
                case StringCompare.Contains: return s.IndexOf(v, ci) >= 0;
                case StringCompare.StartsWith: return s.StartsWith(v, ci);
                case StringCompare.EndsWith: return s.EndsWith(v, ci);
            }
            throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
        }
    }

    /// <summary>
    /// 字段包含文本(like %text%)；文本为空时无效
    /// </summary>
    [Serializable]
    public class WhereNodeStringContains : WhereNodeBase
    {
        public WhereNodeStringContains()
        {
        }

        public WhereNodeStringContains(string bind, string text)
        {
            Bind = bind;
            CompareValue = text;
        }

        public string CompareValue { get; set; }

        /// <summary>
        /// Enabled depends only on the text; this class has no Compare property.
        /// </summary>
        public override bool Enabled => !string.IsNullOrEmpty(CompareValue);

        public override string ToString()
        {
            return Enabled ? GetToStringDefaultHead() + " like '%" + CompareValue + "%'" : GetToString_Disable();
        }

        protected WhereNodeString ToStringNode(string bind)
        {
            // A disabled node maps to StringCompare.Invalid, which must leave the WhereNodeString
            // disabled so that SQL gives null and QueryValue gives true.
            return new WhereNodeString { Bind = bind, Compare = Enabled ? StringCompare.Contains : StringCompare.Invalid, CompareValue = CompareValue };
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            return ToStringNode(Bind).GetSqlWhere(dbInfo, bindToFieldInfo, paras);
        }

        public override bool QueryValue(object value)
        {
            return ToStringNode(Bind).QueryValue(value);
        }
    }

    /// <summary>
    /// 多个属性(Bind 以逗号分隔)中任一包含文本即符合，各属性以 or 连接；文本为空时无效
    /// </summary>
    [Serializable]
    public class WhereNodeStringMultiattribute : WhereNodeStringContains
    {
        public WhereNodeStringMultiattribute()
        {
        }

        public WhereNodeStringMultiattribute(string binds, string text) : base(binds, text)
        {
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            var parts = new List<string>();
            foreach (string b in Bind.Split(','))
                if (b.Trim().Length > 0)
                    parts.Add(ToStringNode(b.Trim()).GetSqlWhere(dbInfo, bindToFieldInfo, paras));
            // A Bind made only of commas and blanks yields no condition.
            if (parts.Count == 0)
                return null;
            return parts.Count == 1 ? parts[0] : "(" + string.Join(" or ", parts) + ")";
        }
    }

    /// <summary>
    /// 代码字符串等于/不等于；代码为空时无效
    /// </summary>
    [Serializable]
    public class WhereNodeCode_String : WhereNodeBase
    {
        public CodeCompare_Value Compare { get; set; }

        public string CompareValue { get; set; }

        /// <summary>
        /// Both a comparison and a non-empty code are required.
        /// </summary>
        public override bool Enabled => Compare > 0 && !string.IsNullOrEmpty(CompareValue);

        public override string ToString()
        {
            return Enabled ? GetToStringDefaultHead() + (Compare == CodeCompare_Value.Equal ? " = " : " <> ") + CompareValue : GetToString_Disable();
        }

        private WhereNodeString ToStringNode()
        {
            return new WhereNodeString
            {
                Bind = Bind,
                Compare = !Enabled ? StringCompare.Invalid : Compare == CodeCompare_Value.Equal ? StringCompare.Equal : StringCompare.UnEqual,
                CompareValue = CompareValue
            };
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            return ToStringNode().GetSqlWhere(dbInfo, bindToFieldInfo, paras);
        }

        public override bool QueryValue(object value)
        {
            return ToStringNode().QueryValue(value);
        }
    }
}
