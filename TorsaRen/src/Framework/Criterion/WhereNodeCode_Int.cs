/*
 * A serializable condition that compares one bound field with a long value, for equality or
 * inequality. It is enabled unless Compare is Invalid. When it is enabled and bound, it renders as
 * a parameterized SQL fragment and adds its value to the shared parameter list, and ToString gives
 * a readable form.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class WhereNodeCode_Int : WhereNodeBase
    {
        public WhereNodeCode_Int()
        {
        }
        /// <summary>
        /// Shortcut for an enabled equality test on the given binding.
        /// </summary>
        public WhereNodeCode_Int(string bind, long value)
        {
            Bind = bind;
            Compare = CodeCompare_Value.Equal;
            CompareValue = value;
        }
        private CodeCompare_Value _Compare;
        public CodeCompare_Value Compare { get { return _Compare; } set { _Compare = value; } }

        private long _CompareValue;
        public long CompareValue { get { return _CompareValue; } set { _CompareValue = value; } }

        public override bool Enabled
        {
            get
            {
                return Compare != CodeCompare_Value.Invalid;
            }
        }

        public override string ToString()
        {
            // Any enabled compare other than Equal prints as <>. Example: Equal with 5 ends in " =
            // 5".
            if (Enabled)
                return (GetToStringDefaultHead() +
                    (Compare == CodeCompare_Value.Equal ? " = " : " <> ") +
                    CompareValue);
            else return base.GetToString_Disable();
        }

        public override string GetSqlWhere(TorsaRen.Extend.DB.DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            IdentityInfo iden;
            string sql;
            // An empty binding or a disabled node yields null and adds no parameter.
            if (string.IsNullOrEmpty(Bind) || !Enabled) sql = null;
            else{
                // IdentityInfo supplies the field name, parameter name and placeholder for this
                // binding. The value goes into paras under that name so the SQL and the parameter
                // list stay matched. Example: Equal with 5 adds (ParaName, 5) and returns
                // "FieldName = ParaIdentity".
                iden = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);
                switch (Compare)
                {
                    case CodeCompare_Value.Equal:
                        paras.Add(new KeyValue<string, object>(iden.ParaName, CompareValue));
                        sql = iden.FieldName + " = " + iden.ParaIdentity;
                        break;
                    case CodeCompare_Value.UnEqual:
                        paras.Add(new KeyValue<string, object>(iden.ParaName, CompareValue));
                        sql = iden.FieldName + " <> " + iden.ParaIdentity;
                        break;
                    default:
                        // Any compare value other than Equal or UnEqual throws here.
                        throw new Exception("程序错误，未知的比较符： " + Compare);
                }
            }
            return sql;
        }
    }
}
