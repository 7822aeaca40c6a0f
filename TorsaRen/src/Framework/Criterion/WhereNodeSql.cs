/*
 * Raw SQL condition whose Bind carries the SQL text itself; ToString and GetSqlWhere return that
 * text unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 原生SQL where节点
    /// </summary>
    [Serializable]
    public class WhereNodeSql : WhereNodeBase
    {
        #region property

        public WhereNodeSql()
        {
        }

        public WhereNodeSql(string value)
        {
            Bind = value;
        }

        /// <summary>
        /// A node with any SQL text is enabled; an empty or null text disables it.
        /// </summary>
        public override bool Enabled
        {
            get { return !string.IsNullOrEmpty(Bind); }
        }

        #endregion property

        public override string ToString()
        {
            return Bind;
        }

        /// <summary>
        /// The text is returned as is, even when null or empty, with no dialect handling and
        /// nothing added to paras.
        /// </summary>
        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            return Bind;
        }

        /// <summary>
        /// Only an empty node passes in memory; a node holding SQL text cannot be evaluated against
        /// an object and throws.
        /// </summary>
        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;

            throw new Exception("不支持对象查询");
        }
    }
}
