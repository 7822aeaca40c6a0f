/*
 * Holds the argument types for query events, plus two condition nodes: one tests a Guid column for
 * equality or inequality, and one tests hierarchical string codes by prefix. Each node's
 * GetSqlWhere first builds an IdentityInfo from the dialect, Bind, the field-binding callback and
 * the shared paras list. It then appends one parameter tuple under info.ParaName and returns a SQL
 * fragment that refers to info.ParaIdentity. QueryValue applies the same comparison to a single
 * value in memory.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// QueryWhere动作的右键菜单事件
    /// </summary>
    public class WhereEventArgs : EventArgs<WhereList> 
    {
        /// <summary>
        /// 查询记录数
        /// </summary>
        public int RecordCount { get; set; }

        public WhereEventArgs()
        {
        }
    }

    /// <summary>
    /// 属性项的右键事件
    /// </summary>
    public class WhereNodeEventArgs : EventArgs<IWhereNode>
    {
    }

    /// <summary>
    /// 查询异常的处理事件
    /// </summary>
    public class QueryExceptionEventArgs : EventArgs<Exception>
    {
    }

    #region 属性检测项

    /// <summary>
    /// GUID类型属性检测项
    /// </summary>
    [Serializable]
    public class WhereNodeGuid : WhereNodeBase
    {
        public WhereNodeGuid()
        {
        }

        /// <summary>
        /// Starts the node as an equality test, so the node is enabled as soon as it is built.
        /// </summary>
        public WhereNodeGuid(string bind, Guid value)
        {
            Bind = bind;
            Compare = GuidCompare.Equal;
            CompareValue = value;
        }

        /// <summary>
        /// 比较的方式
        /// </summary>
        public GuidCompare Compare { get; set; }

        /// <summary>
        /// 比较值
        /// </summary>
        public Guid CompareValue { get; set; }

        /// <summary>
        /// Only Disable turns the node off, so any value, Guid.Empty included, still produces a
        /// condition.
        /// </summary>
        public override bool Enabled => Compare != GuidCompare.Disable;

        public override string ToString()
            => Enabled ? (GetToStringDefaultHead() + (Compare == GuidCompare.Equal ? " = " : " <> ") + "{" + CompareValue.ToString() + "}") : GetToString_Disable();

        /// <summary>
        /// Returns null and adds no parameter when Bind is empty or the node is disabled. Otherwise
        /// it adds exactly one parameter and returns one condition.
        /// </summary>
        public override string GetSqlWhere(TorsaRen.DB.IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            //确定变量名称
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            IdentityInfo info = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);

            //返回查询条件
            switch (Compare)
            {
                case GuidCompare.Equal:
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue, null));
                    // On a nullable field, searching for Guid.Empty also matches nulls, giving for
                    // example "(F = @p or F is null)".
                    if(info.IsNullable && CompareValue == Guid.Empty)
                        return "(" + info.FieldName + " = " + info.ParaIdentity + " or " + info.FieldName + " is null)";
                    return info.FieldName + " = " + info.ParaIdentity;
                case GuidCompare.UnEqual:
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue, null));
                    // No null branch here, and by SQL's three-valued logic rows whose field is
                    // null do not satisfy <>.
                    return info.FieldName + " <> " + info.ParaIdentity;
                default:
                    throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }

        public override bool QueryValue(object value)
        {
            // Casts directly, so the value must be a boxed Guid. There is no Enabled check, so a
            // Disable comparison reaches the default branch and throws.
            Guid id = (Guid)value;
            switch (Compare)
            {
                case GuidCompare.Equal: return id == CompareValue;
                case GuidCompare.UnEqual: return id != CompareValue;
                default: throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }
    }

    /// <summary>
    /// 简单树型代码检测关键词
    /// </summary>
    [Serializable]
    public class WhereNodeTreeCode : WhereNodeBase
    {
        public WhereNodeTreeCode()
        {
        }

        public WhereNodeTreeCode(string bind, string value)
        {
            Bind = bind;
            // Defaults to a prefix match, which selects a code and everything beneath it.
            Compare = TreeCodeCompare.Include;
            CompareValue = value;
        }

        /// <summary>
        /// 比较的方式
        /// </summary>
        public TreeCodeCompare Compare { get; set; }

        /// <summary>
        /// 比较的值
        /// </summary>
        public string CompareValue { get; set; }

        /// <summary>
        /// An empty code also disables the node, because an empty prefix would match every row.
        /// </summary>
        public override bool Enabled => Compare != TreeCodeCompare.Disable && !string.IsNullOrEmpty(CompareValue);
        
        public override string ToString()
        {
            if (!Enabled)
                return GetToString_Disable();

            switch (Compare)
            {
                case TreeCodeCompare.Equal: return GetToStringDefaultHead() + " = '" + CompareValue + "'";
                case TreeCodeCompare.Include: return GetToStringDefaultHead() + " like '" + CompareValue + "%'";
                case TreeCodeCompare.UnInclude: return GetToStringDefaultHead() + " not like '" + CompareValue + "%'";
                // Path swaps the operands, testing whether the stored code is a prefix of
                // CompareValue rather than the reverse.
                case TreeCodeCompare.Path: return CompareValue + " like " + GetToStringDefaultHead() + "'%'";
                default: throw new Exception("程序错误！");
            }
        }

        public override string GetSqlWhere(TorsaRen.DB.IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldName, IList<Tuple<string, object, DbType?>> paras)
        {
            //确定变量名称
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            IdentityInfo info = new IdentityInfo(dbInfo, Bind, bindToFieldName, paras);

            switch (Compare)
            {
                case TreeCodeCompare.Equal: 
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue, null));
                    return info.FieldName + " = " + info.ParaIdentity;
                // The wildcard goes into the parameter value, so CompareValue "01" is bound as
                // "01%" and matches "01", "0102" and so on.
                case TreeCodeCompare.Include:
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue + "%", null));
                    return info.FieldName + " like " + info.ParaIdentity;
                // Uses the same "01%" parameter, but the whole like test is negated, so it keeps
                // every row outside the "01" branch.
                case TreeCodeCompare.UnInclude:
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue + "%", null));
                    return "not " + info.FieldName + " like " + info.ParaIdentity;
                // Binds CompareValue without a wildcard and appends '%' to the field instead. With
                // CompareValue "010203", rows whose code is "01" or "0102" match, which means the
                // ancestors along the path.
                case TreeCodeCompare.Path:
                    paras.Add(new Tuple<string, object, DbType?>(info.ParaName, CompareValue, null));
                    return info.ParaIdentity + " like " + info.FieldName + " + '%'";
                default:
                    throw new Exception("程序错误，未知的比较符： " + Compare.ToString());
            }
        }

        /// <summary>
        /// A disabled node returns true, so it filters nothing out. Path has no case here and falls
        /// to the default throw.
        /// </summary>
        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;

            string s = (string)value;
            switch (Compare)
            {
                case TreeCodeCompare.Equal: return s == CompareValue;
                // A null code never has a prefix, so Include rejects null and UnInclude accepts
                // it.
                case TreeCodeCompare.Include: return s == null ? false : s.StartsWith(CompareValue);
                case TreeCodeCompare.UnInclude: return s == null ? true : !s.StartsWith(CompareValue);
                default: throw new Exception("程序错误！");
            }
        }
    }

    #endregion
}
