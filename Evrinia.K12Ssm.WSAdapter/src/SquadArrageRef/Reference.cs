// 分班服务的 SOAP 代理（生成代码已缺失，按调用补写：只含被调用的方法）；GZip 字节由 ExGZip 打包
namespace Evrinia.K12Ssm.WSAdapter.SquadArrageRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Binding name and namespace that all three SOAP actions below share through Ns.
    /// </summary>
    [WebServiceBinding(Name = "SquadArrageSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class SquadArrageSvc : SoapHttpClientProtocol
    {
        const string Ns = "http://www.evrinia.com.cn/";

        public SquadArrageSvc() { Url = "http://localhost/K12SsmWS/SquadArrageSvc.asmx"; }

        /// <summary>
        /// Sends studentCount and isPerfecter in that order. The first element of Invoke's result
        /// is cast to the bool-and-text pair KeyTextOfBoolean.
        /// </summary>
        [SoapDocumentMethod(Ns + "CanDoSquadArrage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean CanDoSquadArrage(int studentCount, bool isPerfecter) { return (KeyTextOfBoolean)Invoke("CanDoSquadArrage", new object[] { studentCount, isPerfecter })[0]; }

        /// <summary>
        /// The schema and solution settings travel as XML objects and the row data as a byte array.
        /// Arguments go to Invoke in parameter order, and the first element of its result is
        /// returned as bytes.
        /// </summary>
        [SoapDocumentMethod(Ns + "Arrange_GZip", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] Arrange_GZip(ColumnSchema valueSchemas, EnASSolution config, byte[] values) { return (byte[])Invoke("Arrange_GZip", new object[] { valueSchemas, config, values })[0]; }

        /// <summary>
        /// Takes the same arguments in the same order as Arrange_GZip, but is sent under its own
        /// SOAP action.
        /// </summary>
        [SoapDocumentMethod(Ns + "Perfecter_GZip", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] Perfecter_GZip(ColumnSchema valueSchemas, EnASSolution config, byte[] values) { return (byte[])Invoke("Perfecter_GZip", new object[] { valueSchemas, config, values })[0]; }
    }

    /// <summary>
    /// XML serialization writes enum members by name, so reordering them here would not change the
    /// wire values.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum ColumnKind { Unknown, KeyCode, Name, OldSquad, ScoreTotal, Sex, ScoreValue, StateValue, TextValue }

    /// <summary>
    /// Describes one column of the data sent in the values array: its name, its kind, counts of
    /// null and numeric rows, a sum, ValueIndex and States.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnASColumnSchemaItem
    {
        public string Name { get; set; }
        public ColumnKind Kind { get; set; }
        public int NullValueRowCount { get; set; }
        public int NumberRowCount { get; set; }
        public double Sum { get; set; }
        public int ValueIndex { get; set; }
        public string[] States { get; set; }
    }

    /// <summary>
    /// Holds the column items together with a count for each property kind: score, state and text.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class ColumnSchema
    {
        public int ScorePropertyCount { get; set; }
        public int StatePropertyCount { get; set; }
        public int TextPropertyCount { get; set; }
        public EnASColumnSchemaItem[] Items { get; set; }
    }

    /// <summary>
    /// Settings sent with each arrange call: the number of squads and the EviteNameLike flag.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnASSolution
    {
        public int SquadCount { get; set; }
        public bool EviteNameLike { get; set; }
    }

    /// <summary>
    /// Pairs a bool Key with a Text; it is the reply type of CanDoSquadArrage.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
