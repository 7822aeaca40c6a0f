using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// WhereList 与文本互转(XML)：每个节点以其类名为元素名，用 XmlSerializer 写出公有读写属性，读回时还原为同一子类。
    /// </summary>
    public static class WhereListConvert
    {
        public static string ListToString(WhereList list)
        {
            if (list == null)
                return null;
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("WhereList");
                w.WriteAttributeString("MaxResults", list.MaxResults.ToString());
                foreach (IWhereNode node in list)
                    new XmlSerializer(node.GetType()).Serialize(w, node, ns);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        public static WhereList StringToList(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var doc = new XmlDocument();
            doc.LoadXml(text);
            var list = new WhereList();
            int max;
            if (int.TryParse(doc.DocumentElement.GetAttribute("MaxResults"), out max))
                list.MaxResults = max;
            foreach (XmlNode e in doc.DocumentElement.ChildNodes)
            {
                if (!(e is XmlElement))
                    continue;
                // 只还原本命名空间中的条件节点类型
                Type t = typeof(WhereList).Assembly.GetType(typeof(WhereList).Namespace + "." + e.LocalName);
                if (t == null || !typeof(IWhereNode).IsAssignableFrom(t))
                    throw new Exception("未知的条件节点类型：" + e.LocalName);
                using (var r = new XmlNodeReader(e))
                    list.Add((IWhereNode)new XmlSerializer(t).Deserialize(r));
            }
            return list;
        }
    }
}
