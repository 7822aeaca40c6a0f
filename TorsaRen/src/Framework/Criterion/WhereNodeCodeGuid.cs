/*
 * A condition node that compares a bound field with one Guid value. Compare decides whether the
 * node is enabled, how ToString renders it and which SQL operator GetSqlWhere emits. GetSqlWhere
 * adds the Guid as a parameter to the caller's list and returns a fragment that refers to that
 * parameter by its placeholder.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// Guid代码值的条件节点
    /// </summary>
    [Serializable]
    public class WhereNodeCodeGuid : WhereNodeBase
    {
        private CodeCompare _Compare;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WhereNodeCodeGuid()
            : base ()
        {
        }

        /// <summary>
        /// 构造函数，便于快捷、忠实、简易表达式的编码
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="value"></param>
        public WhereNodeCodeGuid(string bind, Guid value)
        {
            this.Bind = bind;
            // The shortcut constructor always produces an enabled equality node.
            this.Compare = CodeCompare.Equal;
            this.CompareValue = value;
        }

        public CodeCompare Compare
        {
            get
            {
                return _Compare;
            }
            set
            {
                _Compare = value;
            }
        }


        /// <summary>
        /// Starts as Guid.Empty, so a node built with the default constructor has no value until
        /// one is set.
        /// </summary>
        private Guid _CompareValue = Guid.Empty;

        public Guid CompareValue
        {
            get
            {
                return _CompareValue;
            }
            set
            {
                _CompareValue = value;
            }
        }


        /// <summary>
        /// 比较符有效时启用
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // This relies on CodeCompare's numeric order: any value above Invalid counts as
                // enabled.
                return this.Compare > CodeCompare.Invalid;
            }
        }

        public override string ToString()
        {
            if (this.Enabled)
                return GetToStringDefaultHead()
                    + (this.Compare == CodeCompare.Equal ? " = " : " <> ") + "{" + this.CompareValue + "}";
            else
                return this.GetToString_Disable();
        }

        public override string GetSqlWhere(TorsaRen.Extend.DB.DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<TorsaRen.Extend.KeyValue<string, object>> paras)
        {
            // Returns null without adding a parameter when there is no bind or the node is
            // disabled.
            if (String.IsNullOrEmpty(Bind) || !this.Enabled)
                return null;
            // IdentityInfo, built from these arguments, supplies the FieldName, ParaName and
            // ParaIdentity used below.
            IdentityInfo pi = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            switch (this.Compare)
            {
                case CodeCompare.Equal:
                    // The parameter is appended to paras in the same call that returns the
                    // fragment that refers to it.
                    paras.Add(new TorsaRen.Extend.KeyValue<string, object>(pi.ParaName, this.CompareValue));
                    return pi.FieldName + " = " + pi.ParaIdentity;
                case CodeCompare.UnEqual:
                    paras.Add(new TorsaRen.Extend.KeyValue<string, object>(pi.ParaName, this.CompareValue));
                    return pi.FieldName + " <> " + pi.ParaIdentity;
                default:
                    // An enabled Compare that is neither Equal nor UnEqual throws instead of
                    // producing SQL.
                    throw new Exception("程序错误，未知的比较符： " + this.Compare.ToString());
            }
        }
    }
}
