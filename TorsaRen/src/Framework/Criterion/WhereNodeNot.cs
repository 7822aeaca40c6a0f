/*
 * Negation wrapper around another IWhereNode, enabled only when it holds an enabled inner node.
 * When enabled, ToString, GetSqlWhere and GetSqlWhere_Dbg wrap the inner text in not (...), and
 * QueryValue inverts the inner result. When disabled the text methods return null and QueryValue
 * returns true, so an absent condition excludes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// where节点
    /// </summary>
    public class WhereNodeNot : ISqlWhereProvider, IWhereNode
    {
        #region properties

        public WhereNodeNot()
        {
        }

        public WhereNodeNot(IWhereNode node)
        {
            Node = node;
        }

        public bool Enabled
        {
            get { return Node != null && Node.Enabled; }
        }

        protected internal IWhereNode Node { get; set; }

        /// <summary>
        /// Bind is forwarded to the inner node; setting it while Node is null is silently ignored
        /// and reading it returns null.
        /// </summary>
        public string Bind
        {
            get
            {
                return Node == null ? null : Node.Bind;
            }
            set
            {
                if (Node != null)
                    Node.Bind = value;
            }
        }

        public override string ToString()
        {
            if (Enabled)
                return "not (" + Node.ToString() + ")";
            else
                return null;
        }

        #endregion properties

        /// <summary>
        /// 转为SQL的方法
        /// </summary>
        /// <param name="bindToFieldInfo">导航属性到真实field属性转换</param>
        public string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo,
                                  IList<Tuple<string, object, DbType?>> paras)
        {
            if (!Enabled)
                return null;
            // The inner node adds its own parameters to paras; this node adds none.
            return "not (" + Node.GetSqlWhere(dbInfo, bindToFieldInfo, paras) + ")";
        }

        public bool QueryValue(object value)
        {
            if (!Enabled)
                return true;
            return !Node.QueryValue(value);
        }

        /// <summary>
        /// MemberwiseClone copies only the Node reference, so the inner node is cloned separately
        /// to let the copy be edited without changing the original.
        /// </summary>
        public IWhereNode Clone()
        {
            WhereNodeNot clone = MemberwiseClone() as WhereNodeNot;
            if (Node != null)
                clone.Node = Node.Clone();
            return clone;
        }

        public string GetSqlWhere_Dbg()
        {
            if (!Enabled)
                return null;
            return "not (" + Node.GetSqlWhere_Dbg() + ")";
        }
    }
}
