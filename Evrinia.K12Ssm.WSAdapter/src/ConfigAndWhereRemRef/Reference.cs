// 用户设置与保存的查询条件服务的 SOAP 代理（生成代码已缺失，按调用补写：只含被调用的方法）
namespace Evrinia.K12Ssm.WSAdapter.ConfigAndWhereRemRef
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// SOAP client for the settings and saved-query service. Each method makes a document-style
    /// call whose action is the namespace plus the method name, passes its arguments in order as an
    /// object array to Invoke, and casts element 0 of the reply to the declared return type.
    /// </summary>
    [WebServiceBinding(Name = "ConfigAndWhereRemSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class ConfigAndWhereRemSvc : SoapHttpClientProtocol
    {
        const string Ns = "http://www.evrinia.com.cn/";

        /// <summary>
        /// Url defaults to a localhost address until a caller assigns another.
        /// </summary>
        public ConfigAndWhereRemSvc() { Url = "http://localhost/K12SsmWS/ConfigAndWhereRemSvc.asmx"; }

        [SoapDocumentMethod(Ns + "ListConfigItems", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public ConfigItem[] ListConfigItems(string userId) { return (ConfigItem[])Invoke("ListConfigItems", new object[] { userId })[0]; }

        [SoapDocumentMethod(Ns + "ListWhereRemItems_User", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WhereRemItem[] ListWhereRemItems_User(string userId) { return (WhereRemItem[])Invoke("ListWhereRemItems_User", new object[] { userId })[0]; }

        /// <summary>
        /// defValue and remark are sent to the server along with the key, and the string returned
        /// is whatever the server answers.
        /// </summary>
        [SoapDocumentMethod(Ns + "ConfigLoadString", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string ConfigLoadString(string userId, string section, string key, string defValue, string remark) { return (string)Invoke("ConfigLoadString", new object[] { userId, section, key, defValue, remark })[0]; }

        /// <summary>
        /// Returns the server's bool. Unlike ConfigLoadString, this call sends no remark.
        /// </summary>
        [SoapDocumentMethod(Ns + "ConfigWriteString", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool ConfigWriteString(string userId, string section, string key, string value) { return (bool)Invoke("ConfigWriteString", new object[] { userId, section, key, value })[0]; }

        /// <summary>
        /// Takes the full EnWhereRemItem, including AutoId and UserId, whereas the list call
        /// returns WhereRemItem without those two fields.
        /// </summary>
        [SoapDocumentMethod(Ns + "SaveWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean SaveWhereRem(EnWhereRemItem value) { return (KeyTextOfBoolean)Invoke("SaveWhereRem", new object[] { value })[0]; }

        /// <summary>
        /// Returns nothing, so a failure shows up only as an exception thrown from Invoke.
        /// </summary>
        [SoapDocumentMethod(Ns + "DeleteWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void DeleteWhereRem(string userId, string key, string name) { Invoke("DeleteWhereRem", new object[] { userId, key, name }); }

        [SoapDocumentMethod(Ns + "SetDefaultWhereRem", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean SetDefaultWhereRem(string userId, string key, string name) { return (KeyTextOfBoolean)Invoke("SetDefaultWhereRem", new object[] { userId, key, name })[0]; }
    }

    /// <summary>
    /// XmlType with this namespace lets XmlSerializer match these classes to the service's XML
    /// elements, property by property.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class ConfigItem
    {
        public string Section { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Remark { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnWhereRemItem
    {
        public long AutoId { get; set; }
        public string UserId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        public int MaxResultIdx { get; set; }
        public string Where { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class WhereRemItem
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        public int MaxResultIdx { get; set; }
        public string Where { get; set; }
    }

    /// <summary>
    /// Non-generic pair of a bool Key and a Text message; it is the reply type of SaveWhereRem and
    /// SetDefaultWhereRem.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
