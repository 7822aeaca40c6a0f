/*
 * Describes a filter condition that compares a bound code field, stored as a GUID, against one
 * GUID value, either for equality or inequality. It renders the condition as readable text and as
 * a parameterised SQL fragment. The SQL path appends the GUID to the caller's parameter list.
 */
using System;
using System.Collections.Generic;

using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
	/// <summary>
	/// 字段为代码字段，采用 GUID 存储，与 指定的值比较
	/// </summary>
	[Serializable]
	public class WhereNodeCode_Guid : WhereNodeBase 
	{
        /// <summary>
        /// 类构造函数
        /// </summary>
        public WhereNodeCode_Guid()
        {
        }
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="bind">绑定字段</param>
        /// <param name="value">GUID 值</param>
        public WhereNodeCode_Guid(string bind, Guid value)
        {
            Bind = bind;
            // The two-argument constructor always starts as an equality test; set Compare
            // afterwards to get inequality.
            Compare = CodeCompare_Value.Equal;
            CompareValue = value;
        }

        CodeCompare_Value mCompare;
        /// <summary>
        /// 比较符
        /// </summary>
        public CodeCompare_Value Compare
        {
            get { return mCompare; }
            set { mCompare = value; }
        }

        Guid mCompareValue;
        /// <summary>
        /// 比较的值
        /// </summary>
        public Guid CompareValue
        {
            get { return mCompareValue; }
            set { mCompareValue = value; }
        }

        public override bool Enabled
        {
            // Any Compare whose numeric value is not above zero, including the field's default,
            // leaves the node disabled; the parameterless constructor therefore yields a disabled
            // node until Compare is set.
            get { return Compare > 0; }
        }

        public override string ToString()
        {
            // Any enabled comparer other than Equal is printed as " <> ".
            if (Enabled)
                return GetToStringDefaultHead() + (Compare == CodeCompare_Value.Equal ? " = " : " <> ") + "{" + CompareValue + "}";
            else
                return GetToString_Disable();
        }

        public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            // A null result means this node adds no condition, and no parameter is appended in
            // that case.
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;

            // IdentityInfo supplies the field name, the parameter name and the parameter
            // placeholder that the branches below use.
            IdentityInfo ii = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);

            switch (Compare)
            {
                case CodeCompare_Value.Equal:
                    {
                        // The GUID value is added once per call, so calling twice with the same
                        // list adds two parameters.
                        paras.Add(new KeyValue<string, object>(ii.ParaName, CompareValue));
                        return ii.FieldName + " = " + ii.ParaIdentity;
                    }
                case CodeCompare_Value.UnEqual:
                    {
                        paras.Add(new KeyValue<string, object>(ii.ParaName, CompareValue));
                        return ii.FieldName + " <> " + ii.ParaIdentity;
                    }
                default:
                    // Reached only when Compare is enabled but is neither Equal nor UnEqual.
                    throw new Exception("程序错误，未知的比较符： " + Compare);
            }
        }
    }
}
