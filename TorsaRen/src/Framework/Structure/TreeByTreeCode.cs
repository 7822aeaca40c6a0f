/*
 * Builds a forest from a flat list in which each item's code gives its parent. selectPredicate
 * returns an item's code, and selectParentCode derives the parent's code from that code.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Framework.Structure
{
    public class TreeByTreeCode<T>
    {
        public TreeByTreeCode(IList<T> source, Func<T, string> selectPredicate, Func<string, string> selectParentCode)
        {
            Nodes = new List<Node>();
            if (source == null || source.Count == 0)
                return;

            // Keyed by code, so a duplicate code throws on Add; iteration follows sorted code
            // order, which sets the order of children.
            SortedList<string, Node> allNodes = new SortedList<string, Node>();

            foreach (T item in source)
                allNodes.Add(selectPredicate(item), new Node() { Value = item });
            foreach (Node item in allNodes.Values)
            {
                string partentCode = selectParentCode(selectPredicate(item.Value));
                if (string.IsNullOrEmpty(partentCode))
                {
                    Nodes.Add(item);
                    continue;
                }

                // A parent code that no item has makes the item a root, so orphans are kept.
                // Example: with codes 01 and 0101 and a parent function that drops the last two
                // characters, 01 gets an empty parent and becomes a root, and 0101 goes under it.
                if (allNodes.ContainsKey(partentCode))
                {
                    Node parentNode = allNodes[partentCode];
                    if (parentNode.Nodes == null)
                        parentNode.Nodes = new List<Node>();
                    parentNode.Nodes.Add(item);
                }
                else
                    Nodes.Add(item);
            }
        }

        public IList<Node> Nodes { get; set; }

        public class Node
        {
            public T Value { get; set; }
            /// <summary>
            /// Null for a leaf; the list is created when the first child is added.
            /// </summary>
            public IList<Node> Nodes { get; set; }
        }
    }
}
