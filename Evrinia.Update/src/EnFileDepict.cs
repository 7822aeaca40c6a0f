using System;
using System.Xml.Serialization;

namespace Evrinia.Update
{
    /// <summary>
    ///  文件描述
    /// </summary>
    [XmlType(TypeName = "FileDepict")]
    [Serializable]
	public class EnFileDepict
	{
        /// <summary>
        /// 检查结果
        /// </summary>
        [XmlIgnore]
        public string CheckResult { get; set; }

        /* XML序列化保存的属性 */

        /// <summary>
        /// 完整的名称
        /// </summary>
        [XmlAttribute(AttributeName = "FullName")]
        public string FullName { get; set; }

        /// <summary>
        /// 是扩展修复
        /// </summary>
        [XmlAttribute(AttributeName = "IsExtensionRepair")]
        public bool IsExtensionRepair { get; set; }

        /// <summary>
        /// 扩展名
        /// </summary>
        [XmlIgnore]
        public string Extension { get; set; }

        /// <summary>
        /// 长度大小
        /// </summary>
        [XmlAttribute(AttributeName = "Length")]
        public long Length { get; set; }

        /// <summary>
        /// 文件版本
        /// </summary>
        [XmlAttribute(AttributeName = "FileVersion")]
        public string FileVersion { get; set; }

        /// <summary>
        /// 最后更新
        /// </summary>
        [XmlAttribute(AttributeName = "LastWriteTimeUtc")]
        public string LastWriteTimeUtc { get; set; }

        /// <summary>
        /// MD5串
        /// </summary>
        [XmlAttribute(AttributeName = "MD5Str")]
        public string MD5Str { get; set; }

        /// <summary>
        /// 克隆对象
        /// </summary>
        public EnFileDepict Clone()
        {
            // Shallow copy, but every property is a string, bool or long, so the clone shares no
            // mutable state with the original, including CheckResult and Extension.
            return this.MemberwiseClone() as EnFileDepict;
        }
    }
}
