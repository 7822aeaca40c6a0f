/*
 * Builds a forest from a flat list whose items each carry a code from which a parent code can be
 * derived. Items are first indexed by code, then linked in one pass, each placed under its
 * parent's node or at the top level.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// 树代码构造器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TreeCodeBuilder<T>
    {
        /// <summary>
        /// 树节点
        /// </summary>
        public class Node
        {
            /// <summary>
            /// 节点值
            /// </summary>
            public T Value { get; set; }
            /// <summary>
            /// 子孙节点
            /// </summary>
            public IList<Node> Nodes { get; set; }
        }

        /// <summary>
        /// 顶级节点
        /// </summary>
        public IList<Node> Nodes { get; set; }

        /// <summary>
        /// 使用父类编码初始化子类编码树
        /// </summary>
        /// <param name="source">数据源</param>
        /// <param name="selectPredicate">选择申明，作用于每个source的项，返回编码</param>
        /// <param name="selectParentCode">选择父类编码委托，作用于selectPredicate模块返回的值，返回父类编码</param>
        public TreeCodeBuilder(IList<T> source, Func<T, string> selectPredicate, Func<string, string> selectParentCode)
        {
            Nodes = new List<Node>();
            // A null or empty source leaves Nodes empty, never null.
            if (source == null || source.Count == 0) return;

            //获取自定义表示树结构的编码
            SortedList<string, Node> allDic = new SortedList<string, Node>();
            // SortedList.Add throws on a duplicate or null code.
            foreach (T value in source)
                allDic.Add(selectPredicate(value), new Node() { Value = value });

            //遍历所有数据，进行绑定父类编码
            string parenCode;
            // Sorted order keeps siblings in code order. With a parent selector that drops the
            // last two characters, 01 has an empty parent and goes to the top, and 0101 goes under
            // 01.
            foreach (Node node in allDic.Values)
            {
                parenCode = selectParentCode(selectPredicate(node.Value));
                // A parent code that matches no item also puts the node at the top level, through
                // the final else.
                if (string.IsNullOrEmpty(parenCode))
                {//如果父类编码为空，则为顶级
                    Nodes.Add(node);
                }
                else if (allDic.ContainsKey(parenCode))
                {//如果父类编码存在，则将当前节点更新到其父类的Nodes中
                    Node t = allDic[parenCode];
                    // Leaf nodes keep a null Nodes list.
                    if (t.Nodes == null) t.Nodes = new List<Node>();
                    t.Nodes.Add(node);
                }
                else
                    Nodes.Add(node);
            }
        }
    }
}
