/*
 * Holds a list of condition nodes with a result cap, and applies such a list to objects in memory.
 * It reads the properties each node names through reflection and passes their values to the node's
 * own test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 查询条件列表(各节点以and连接)
    /// </summary>
    [Serializable]
    public class WhereList : List<IWhereNode>
    {
        public WhereList()
        {
        }

        public WhereList(int maxResults)
        {
            MaxResults = maxResults;
        }

        /// <summary>
        /// 最大返回记录数，0 为不限
        /// </summary>
        public int MaxResults { get; set; }
    }

    /// <summary>
    /// 用WhereList在内存中过滤对象：启用的节点以and连接，逗号分隔的多个绑定属性以or连接；Not 节点在其内层节点不符合时符合
    /// </summary>
    public class WhereListFilter<T>
    {
        private readonly WhereList _where;

        public WhereListFilter(WhereList where)
        {
            _where = where;
        }

        public IEnumerable<T> Query(IEnumerable<T> source)
        {
            // Null and disabled nodes are dropped when enumeration starts, and a null WhereList
            // lets every item through.
            var nodes = new List<IWhereNode>();
            if (_where != null)
                foreach (var n in _where)
                    if (n != null && n.Enabled)
                        nodes.Add(n);
            foreach (T item in source)
                if (nodes.TrueForAll(n => Match(n, item)))
                    yield return item;
        }

        private static bool Match(IWhereNode node, T item)
        {
            // The inner node's Enabled flag is not checked; only the Not node's own flag counts.
            if (node is WhereNodeNot)
                return !Match((node as WhereNodeNot).Node, item);
            foreach (string b in (node.Bind ?? "").Split(','))
            {
                string bind = b.Trim();
                // Empty names, as in "Name,,Code", are skipped, and a node with no names at all
                // matches nothing.
                if (bind.Length == 0)
                    continue;
                // The property is looked up on the item's runtime type by exact, case-sensitive
                // name.
                PropertyInfo pi = item.GetType().GetProperty(bind);
                if (pi == null)
                    throw new Exception(item.GetType().Name + " 没有属性 " + bind);
                if (node.QueryValue(pi.GetValue(item, null)))
                    return true;
            }
            return false;
        }
    }
}
