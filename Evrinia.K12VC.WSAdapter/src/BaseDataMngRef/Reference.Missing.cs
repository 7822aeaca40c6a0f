// 截断的 BaseDataMngRef 生成代码中缺失、编译所需的类型（成员取自 Evrinia.K12VC.Model 的同名类型）
namespace Evrinia.K12VC.WSAdapter.BaseDataMngRef
{
    using System.Xml.Serialization;

    /// <summary>
    /// The XML namespace and member names must match the service's schema, because XmlSerializer
    /// writes each enum value by its name.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum DbCrud { Unknown, Create, Delete, Update, Retrieve }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public partial class EnVCResource
    {
        /// <summary>
        /// These are plain public settable properties, which XmlSerializer reads and writes as
        /// child elements named after each property.
        /// </summary>
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string OutAppId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Sequence { get; set; }
        public bool IsShare { get; set; }
        public string TheTypeText { get; set; }
        public int MaxShareSquadCount { get; set; }
        public bool CountIsReference { get; set; }
    }
}
