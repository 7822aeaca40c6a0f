using System;
using System.Xml.Serialization;

namespace Evrinia.Update
{
    /// <summary>
    ///  清单文件
    /// </summary>
    [XmlType(TypeName = "ManifestFile")]
    [Serializable]
    public class EnManifestFile
    {
        /* XML序列化保存的属性 */

        /// <summary>
        /// 清单文件属性
        /// </summary>
        [XmlArray(ElementName = "Items")]
        [XmlArrayItem(ElementName = "Item")]
        public EnFileDepict[] Items { get; set; }

    }
}
