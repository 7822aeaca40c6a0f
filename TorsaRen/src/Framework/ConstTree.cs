/*
 * Builds a tree of display descriptions from a class by reflection. Each public nested class
 * becomes a group node, and each public const int field marked [ConstNode] becomes a leaf. The
 * tree for a type is built once under a lock and kept in a shared dictionary. Two lookup tables
 * stored with it map a constant's value or a group type straight to its node. ConstTree<T> is the
 * typed front end for those lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorsaRen.Framework
{
    /// <summary>
    /// 常量树节点的描述：放在分组类（嵌套类）与 public const int 常量上
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class ConstNodeAttribute : Attribute
    {
        public string Text { get; set; }
        /// <summary>
        /// 同级节点的排序（小的在前）
        /// </summary>
        public int Sequence { get; set; }
    }

    /// <summary>
    /// 常量树的节点：分组节点有 Type，叶节点有 Id
    /// </summary>
    public class ConstTreeNode
    {
        /// <summary>
        /// Id is set only on leaves and stays 0 on groups, while Type is set only on groups.
        /// </summary>
        public int Id { get; set; }
        public Type Type { get; set; }
        public ConstTreeNode Parent { get; set; }
        public IList<ConstTreeNode> Nodes { get; set; }
        public ConstNodeAttribute Value { get; set; }
        /// <summary>
        /// BuildBranch always sets Value, so Text is the attribute's text or, for an unmarked
        /// group, the class name.
        /// </summary>
        public string Text => Value.Text;
    }

    /// <summary>
    /// 由类型（含嵌套类与 const int 常量）反射生成常量树，每个类型只生成一次
    /// </summary>
    public static class ConstTreeBuilder
    {
        static readonly Dictionary<Type, ConstTreeDataBag> Bags = new Dictionary<Type, ConstTreeDataBag>();

        internal static ConstTreeDataBag GetDataBag(Type tree)
        {
            // The lock covers both the lookup and the build, so concurrent first callers wait and
            // a type is never built twice.
            lock (Bags)
            {
                ConstTreeDataBag bag;
                if (!Bags.TryGetValue(tree, out bag))
                {
                    bag = new ConstTreeDataBag
                    {
                        ConstTreeType = tree,
                        DescriptionDict_Leaf = new Dictionary<int, ConstTreeNode>(),
                        DescriptionDict_Branch = new Dictionary<Type, ConstTreeNode>()
                    };
                    // The bag is cached only after the whole tree is built. If building throws,
                    // nothing is stored and the next call builds again.
                    bag.Root = BuildBranch(bag, tree, null);
                    Bags.Add(tree, bag);
                }
                return bag;
            }
        }

        static ConstTreeNode BuildBranch(ConstTreeDataBag bag, Type type, ConstTreeNode parent)
        {
            // 没有 ConstNode 的分组以类名为文本
            var node = new ConstTreeNode { Type = type, Parent = parent, Nodes = new List<ConstTreeNode>(),
                Value = CustomAttributeHelper.GetCustomAttribute<ConstNodeAttribute>(type, false) ?? new ConstNodeAttribute { Text = type.Name } };
            bag.DescriptionDict_Branch.Add(type, node);
            var sons = new List<ConstTreeNode>();
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attr = CustomAttributeHelper.GetCustomAttribute<ConstNodeAttribute>(f, false);
                // Fields without the attribute, non-const fields such as static readonly ones, and
                // non-int constants are all skipped.
                if (attr == null || !f.IsLiteral || f.FieldType != typeof(int)) continue;
                var leaf = new ConstTreeNode { Id = (int)f.GetRawConstantValue(), Parent = node, Nodes = new List<ConstTreeNode>(), Value = attr };
                // 同一棵树内 Id 必须唯一，重复时抛出 ArgumentException
                bag.DescriptionDict_Leaf.Add(leaf.Id, leaf);
                sons.Add(leaf);
            }
            // Every public nested class becomes a group, whether marked or not, and its own
            // constants and classes are read recursively.
            foreach (Type nested in type.GetNestedTypes(BindingFlags.Public))
                sons.Add(BuildBranch(bag, nested, node));
            // OrderBy is stable, so nodes with equal Sequence (0 by default) keep reflection
            // order, with constants ahead of nested groups.
            node.Nodes = sons.OrderBy(x => x.Value.Sequence).ToList();
            return node;
        }

        /// <summary>
        /// 按 Id 取叶节点，不存在时返回 null
        /// </summary>
        public static ConstTreeNode GetTreeNode(Type tree, int id)
        {
            ConstTreeNode node;
            // Leaf ids are looked up across the whole tree, not within one group.
            return GetDataBag(tree).DescriptionDict_Leaf.TryGetValue(id, out node) ? node : null;
        }

        /// <summary>
        /// 按分组类型取节点，不存在时返回 null
        /// </summary>
        public static ConstTreeNode GetTreeNode(Type tree, Type nestedGroup)
        {
            ConstTreeNode node;
            return GetDataBag(tree).DescriptionDict_Branch.TryGetValue(nestedGroup, out node) ? node : null;
        }
    }

    /// <summary>
    /// 常量树 T 的查询入口
    /// </summary>
    public static class ConstTree<T>
    {
        public static ConstTreeNode GetTreeNode(int id) => ConstTreeBuilder.GetTreeNode(typeof(T), id);

        public static ConstTreeNode GetTreeNode(Type nestedGroup) => ConstTreeBuilder.GetTreeNode(typeof(T), nestedGroup);
    }
}
