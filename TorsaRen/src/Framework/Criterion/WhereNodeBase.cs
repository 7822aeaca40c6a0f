/*
 * Defines the contract for condition nodes that render themselves as SQL WHERE fragments and can
 * also test a value in memory. WhereNodeBase bridges two GetSqlWhere overloads. The newer one
 * takes an IDbDialect and a list of (name, value, DbType?) tuples; the older one takes a DbInfo
 * and a KeyValue list. Each base version converts its arguments, calls the other overload, and
 * copies any newly added parameters back. A subclass must override at least one of them, or the
 * two call each other without end. IdentityInfo gives each condition its column name and a
 * parameter name not yet in the list. SqlWhereDbg renders SQL with the values written inline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;
using TorsaRen.Extend;
using DbInfo = TorsaRen.Extend.DB.DbInfo;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 由绑定名得到列名(Item1)与列是否可为空(Item2)
    /// </summary>
    public delegate Tuple<string, bool> DlgBindToFieldInfo(string bind);

    /// <summary>
    /// 可转为SQL条件的对象
    /// </summary>
    public interface ISqlWhereProvider
    {
        /// <summary>
        /// paras is a shared accumulator: a node appends the parameters its fragment uses. The
        /// nodes shown return null when they add no condition.
        /// </summary>
        string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras);

        /// <summary>
        /// 值直接写入SQL文本，仅用于调试
        /// </summary>
        string GetSqlWhere_Dbg();
    }

    /// <summary>
    /// 查询条件节点
    /// </summary>
    public interface IWhereNode : ISqlWhereProvider
    {
        bool Enabled { get; }
        string Bind { get; set; }
        /// <summary>
        /// Tests a property value held in memory. The base implementation throws
        /// NotSupportedException.
        /// </summary>
        bool QueryValue(object propValue);
        IWhereNode Clone();
    }

    /// <summary>
    /// 条件节点基类。新旧两代GetSqlWhere互相桥接，子类重写其中之一即可。
    /// </summary>
    [Serializable]
    public abstract class WhereNodeBase : IWhereNode
    {
        /// <summary>
        /// Separator in ToString heads, e.g. "WhereNodeBoolean: IsActive".
        /// </summary>
        public const string NameInfoSplit = ": ";

        protected WhereNodeBase()
        {
        }

        public string Bind { get; set; }

        public abstract bool Enabled { get; }

        protected string GetToStringDefaultHead()
        {
            return GetType().Name + NameInfoSplit + Bind;
        }

        protected string GetToString_Disable()
        {
            return GetType().Name + NameInfoSplit + "(无效)";
        }

        /// <summary>
        /// The caller's existing parameters are copied first, so that IdentityInfo in the old
        /// overload counts them when picking a name. Only the entries past the original count are
        /// copied back, and their DbType is null. The DbKind conversion goes through int, so it
        /// depends on both enums sharing numeric values. Nullability from bindToFieldInfo is
        /// dropped, because only the name reaches the old overload.
        /// </summary>
        public virtual string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            var kvs = new List<KeyValue<string, object>>();
            foreach (var p in paras)
                kvs.Add(new KeyValue<string, object>(p.Item1, p.Item2));
            DlgBindToFieldName toName = null;
            if (bindToFieldInfo != null)
                toName = b => bindToFieldInfo(b).Item1;
            var sql = GetSqlWhere(new DbInfo((Extend.DB.DbKind)(int)dbInfo.Kind, dbInfo.ParaPrefix), toName, kvs);
            for (int i = paras.Count; i < kvs.Count; i++)
                paras.Add(new Tuple<string, object, DbType?>(kvs[i].Key, kvs[i].Value, null));
            return sql;
        }

        /// <summary>
        /// The reverse bridge always reports columns as not nullable, so the nullable-aware
        /// branches in subclasses never fire when a node is entered through this overload.
        /// </summary>
        public virtual string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            var tuples = new List<Tuple<string, object, DbType?>>();
            foreach (var p in paras)
                tuples.Add(new Tuple<string, object, DbType?>(p.Key, p.Value, null));
            DlgBindToFieldInfo toInfo = null;
            if (bindToFieldName != null)
                toInfo = b => new Tuple<string, bool>(bindToFieldName(b), false);
            var sql = GetSqlWhere(new DbInfoDialect(dbInfo), toInfo, tuples);
            for (int i = paras.Count; i < tuples.Count; i++)
                paras.Add(new KeyValue<string, object>(tuples[i].Item1, tuples[i].Item2));
            return sql;
        }

        public virtual bool QueryValue(object propValue)
        {
            throw new NotSupportedException(GetType().Name + " 不支持对象查询");
        }

        public virtual string GetSqlWhere_Dbg()
        {
            return SqlWhereDbg(this);
        }

        /// <summary>
        /// MemberwiseClone is shallow: reference-typed members are shared between the original and
        /// the clone.
        /// </summary>
        public virtual IWhereNode Clone()
        {
            return (IWhereNode)MemberwiseClone();
        }

        /// <summary>
        /// 以SQL Server语法生成条件，并把参数值直接写入文本
        /// </summary>
        internal static string SqlWhereDbg(ISqlWhereProvider node)
        {
            // The SQL Server dialect is fixed, and no field mapping is passed, so bind names
            // appear as column names.
            var paras = new List<Tuple<string, object, DbType?>>();
            var dialect = new DbInfoDialect(DbInfo.SqlServer);
            string sql = node.GetSqlWhere(dialect, null, paras);
            if (sql == null)
                return null;
            // 长名先替换，避免 @P1 替换掉 @P10 的前缀
            paras.Sort((a, b) => b.Item1.Length.CompareTo(a.Item1.Length));
            foreach (var p in paras)
            {
                // Strings, Guids and DateTimes are quoted with any single quote doubled; a
                // DateTime's text follows the current culture. A bool becomes 1 or 0, and anything
                // else is formatted with the invariant culture.
                string v = p.Item2 == null ? "null"
                         : (p.Item2 is string || p.Item2 is Guid || p.Item2 is DateTime) ? "'" + p.Item2.ToString().Replace("'", "''") + "'"
                         : p.Item2 is bool ? ((bool)p.Item2 ? "1" : "0")
                         : Convert.ToString(p.Item2, System.Globalization.CultureInfo.InvariantCulture);
                // Replaces the prefixed name, e.g. "@P0Low", with the literal.
                sql = sql.Replace(dialect.ParaPrefix + p.Item1, v);
            }
            return sql;
        }

        /// <summary>
        /// 旧的DbInfo包装为IDbDialect
        /// </summary>
        private class DbInfoDialect : IDbDialect
        {
            private readonly DbInfo _info;

            public DbInfoDialect(DbInfo info)
            {
                _info = info;
            }

            public TorsaRen.DB.DbKind Kind => (TorsaRen.DB.DbKind)(int)_info.Kind;

            public string ParaPrefix => _info.ParaPrefix;

            public string GetDBDataTypeString(Type pt, int stringValueSize)
            {
                // The dialect is looked up again from the provider on every call.
                return Extend.DB.DbDialectProvider.GetDbDialect(_info.Kind).GetDBDataTypeString(pt, stringValueSize);
            }
        }
    }

    /// <summary>
    /// 一个条件所对应的列与参数名
    /// </summary>
    public class IdentityInfo
    {
        public IdentityInfo(IDbDialect dbInfo, string bind, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            // With no mapping, or a mapping that returns null, the bind becomes the column name
            // and the column counts as not nullable.
            var info = bindToFieldInfo == null ? null : bindToFieldInfo(bind);
            FieldName = info == null ? bind : info.Item1;
            IsNullable = info != null && info.Item2;
            var used = new HashSet<string>();
            foreach (var p in paras)
                used.Add(p.Item1);
            Init(dbInfo.ParaPrefix, used);
        }

        public IdentityInfo(DbInfo dbInfo, string bind, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            FieldName = bindToFieldName == null ? bind : bindToFieldName(bind);
            var used = new HashSet<string>();
            foreach (var p in paras)
                used.Add(p.Key);
            Init(dbInfo.ParaPrefix, used);
        }

        private void Init(string paraPrefix, HashSet<string> used)
        {
            // 参数名在列表内唯一；区间节点会再加 Low/Top 后缀，也一并避开
            int i = used.Count;
            // The search starts at the number of distinct names already used. For example, with
            // {"P1"}, i starts at 1, "P1" is taken, so the result is "P2". With {"P0", "P1Low",
            // "P1Top"}, i starts at 3 and the result is "P3".
            while (used.Contains("P" + i) || used.Contains("P" + i + "Low") || used.Contains("P" + i + "Top"))
                i++;
            ParaName = "P" + i;
            ParaIdentity = paraPrefix + ParaName;
        }

        /// <summary>
        /// 列名(或列表达式)
        /// </summary>
        public string FieldName { get; set; }

        public string ParaName { get; private set; }

        /// <summary>
        /// 参数前缀 + 参数名
        /// </summary>
        public string ParaIdentity { get; private set; }

        public bool IsNullable { get; private set; }
    }
}
