/*
 * Converts a WhereList to XML text and back. ListToString writes a WhereList root element carrying
 * MaxResults, then hands each node to WriteNode. WriteNode serializes ordinary nodes with
 * XmlSerializer under their runtime type, and writes WhereNodeNot by hand around its inner node,
 * recursively. StringToList parses the text, restores MaxResults, and turns each child element
 * back into a node through ReadNode. ReadNode finds the node class from the element name, so a
 * round trip depends on the element name matching the class name.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// WhereList 与文本互转(XML)：每个节点以其类名为元素名，用 XmlSerializer 写出公有读写属性，读回时还原为同一子类；
    /// WhereNodeNot 的内层节点以子元素写出并读回。
    /// </summary>
    public static class WhereListConvert
    {
        public static string ListToString(WhereList list)
        {
            // A null list gives null, and StringToList turns null or empty text back into null.
            if (list == null)
                return null;
            var ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to the empty namespace stops each serialized node from
            // carrying its own xmlns declarations.
            ns.Add("", "");
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("WhereList");
                w.WriteAttributeString("MaxResults", list.MaxResults.ToString());
                foreach (IWhereNode node in list)
                    WriteNode(w, node, ns);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static void WriteNode(XmlWriter w, IWhereNode node, XmlSerializerNamespaces ns)
        {
            WhereNodeNot not = node as WhereNodeNot;
            if (not == null)
            {
                // The runtime type is used so that subclass properties are written, and so that
                // the element name lets ReadNode find the class again.
                new XmlSerializer(node.GetType()).Serialize(w, node, ns);
                return;
            }
            // WhereNodeNot becomes a bare element whose only child is the inner node, written
            // through this same method under its own type. A null inner node leaves the element
            // empty.
            w.WriteStartElement(typeof(WhereNodeNot).Name);
            if (not.Node != null)
                WriteNode(w, not.Node, ns);
            w.WriteEndElement();
        }

        public static WhereList StringToList(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var doc = new XmlDocument();
            doc.LoadXml(text);
            var list = new WhereList();
            int max;
            // A missing or non-numeric attribute leaves MaxResults at the new WhereList's default.
            if (int.TryParse(doc.DocumentElement.GetAttribute("MaxResults"), out max))
                list.MaxResults = max;
            foreach (XmlNode e in doc.DocumentElement.ChildNodes)
            {
                // Whitespace, comments and text between elements are skipped.
                if (!(e is XmlElement))
                    continue;
                list.Add(ReadNode((XmlElement)e));
            }
            return list;
        }

        private static IWhereNode ReadNode(XmlElement e)
        {
            // 只还原本命名空间中的条件节点类型
            Type t = typeof(WhereList).Assembly.GetType(typeof(WhereList).Namespace + "." + e.LocalName);
            if (t == null || !typeof(IWhereNode).IsAssignableFrom(t))
                throw new Exception("未知的条件节点类型：" + e.LocalName);
            if (t == typeof(WhereNodeNot))
            {
                // The first child element is the inner node. An empty element gives a WhereNodeNot
                // with a null inner node, which mirrors what WriteNode writes.
                XmlElement inner = e.SelectSingleNode("*") as XmlElement;
                return new WhereNodeNot(inner == null ? null : ReadNode(inner));
            }
            // XmlNodeReader limits the serializer to this element's subtree.
            using (var r = new XmlNodeReader(e))
                return (IWhereNode)new XmlSerializer(t).Deserialize(r);
        }
    }
}
