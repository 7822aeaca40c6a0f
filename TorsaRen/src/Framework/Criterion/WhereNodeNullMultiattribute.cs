/*
 * Null test across one or more properties; the bool constructor maps true to IsTrue (is null) and
 * false to IsFalse (is not null). GetSqlWhere splits the comma-separated Bind, resolves each
 * non-blank name through IdentityInfo to a field name, and joins the tests with or, parenthesised
 * when more than one. QueryValue checks a single supplied value against null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class WhereNodeNullMultiattribute : WhereNodeBase
    {
        public WhereNodeNullMultiattribute()
        {
        }

        public WhereNodeNullMultiattribute(string bind, bool value)
        {
            Bind = bind;
            Compare = value ? BooleanCompare.IsTrue : BooleanCompare.IsFalse;
        }

        /// <summary>
        /// Compare values of zero or below disable the node; the constructor always sets IsTrue or
        /// IsFalse.
        /// </summary>
        public override bool Enabled //无效比较
        {
            get { return Compare > 0; }
        }

        /// <summary>
        /// 比较方式
        /// </summary>
        public BooleanCompare Compare { get; set; }

        public override string ToString()
        {
            if (Enabled)
                return GetToStringDefaultHead() + (Compare == BooleanCompare.IsTrue ? " is null" : " is not null");
            else
                return GetToString_Disable();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo,
                              IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            string[] bindList = Bind.Split(',');

            int bindCount = 0;

            string red = null;

            foreach (string item in bindList)
            {
                string subWhere = item.Trim();
                if (!string.IsNullOrEmpty(subWhere))
                {
                    bindCount++;

                    // The or joiner is added only once an earlier fragment exists, so the first
                    // test has no leading or.
                    red = string.IsNullOrEmpty(red) ? null : red + " or ";

                    // IdentityInfo turns the bound name into the dialect's field name and receives
                    // paras, though this node adds no comparison values.
                    IdentityInfo fieldInfo = new IdentityInfo(dbInfo, subWhere, bindToFieldInfo, paras);
                    string curSql = Compare == BooleanCompare.IsTrue ? fieldInfo.FieldName + " is null" : fieldInfo.FieldName + " is not null";

                    red += curSql;
                }
            }

            // Example: Bind "A,B" with IsTrue gives "(fieldA is null or fieldB is null)", where
            // the field names come from IdentityInfo.
            if (bindCount > 1)
                red = "(" + red + ")";

            return red;
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;
            else
            {
                object curValue = value;

                switch (Compare)
                {
                    // IsFalse means is not null, so a non-null value passes; IsTrue passes only
                    // null.
                    case BooleanCompare.IsFalse:
                        return curValue != null;
                    case BooleanCompare.IsTrue:
                        return curValue == null;
                    default:
                        throw new Exception("程序错误！");
                }
            }
        }
    }
}
