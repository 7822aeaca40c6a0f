// 排课方案管理服务的 SOAP 代理（生成代码已缺失，按 SolutionMngAdapter 的调用补写：只含被调用的方法）
namespace Evrinia.K12VC.WSAdapter.SolutionMngRef
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// A document-style SOAP client: every method posts to Url with a SOAPAction made from the
    /// namespace plus the method name. Each method wraps its parameters in an element named after
    /// the method.
    /// </summary>
    [WebServiceBinding(Name = "VCSolutionMngSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class VCSolutionMngSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// Shared by each SOAPAction and by the request and response wrapper namespaces, so it must
        /// equal the service's target namespace.
        /// </summary>
        const string Ns = "http://www.evrinia.com.cn/";

        /// <summary>
        /// The default endpoint; callers can assign Url before a call to reach another server.
        /// </summary>
        public VCSolutionMngSvc() { Url = "http://localhost/K12SsmWS/VCSolutionMngSvc.asmx"; }

        [SoapDocumentMethod(Ns + "AddSolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfEnVCSolution AddSolution(EnVCSolution value) { return (KeyTextOfEnVCSolution)Invoke("AddSolution", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "DeleteSolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean DeleteSolution(EnVCSolution value) { return (KeyTextOfBoolean)Invoke("DeleteSolution", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "ModifySolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean ModifySolution(EnVCSolution value) { return (KeyTextOfBoolean)Invoke("ModifySolution", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "CleanUpSolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfListOfString CleanUpSolution(EnVCSolution value) { return (KeyTextOfListOfString)Invoke("CleanUpSolution", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "GetSolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnVCSolution GetSolution(long id) { return (EnVCSolution)Invoke("GetSolution", new object[] { id })[0]; }

        [SoapDocumentMethod(Ns + "QuerySolution", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnVCSolution[] QuerySolution(string where) { return (EnVCSolution[])Invoke("QuerySolution", new object[] { where })[0]; }

        [SoapDocumentMethod(Ns + "GetSolutionCfgs", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnVCSolutionCfg[] GetSolutionCfgs(EnVCSolution solution) { return (EnVCSolutionCfg[])Invoke("GetSolutionCfgs", new object[] { solution })[0]; }

        [SoapDocumentMethod(Ns + "SetSolutionCfgs", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean SetSolutionCfgs(EnVCSolution solution, EnVCSolutionCfg[] values) { return (KeyTextOfBoolean)Invoke("SetSolutionCfgs", new object[] { solution, values })[0]; }

        [SoapDocumentMethod(Ns + "CloneSolution5", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSDoChargeOPResultOfEnVCSolution CloneSolution5(EnVCSolution value, string newName, DtScheduleTransient transient) { return (WSDoChargeOPResultOfEnVCSolution)Invoke("CloneSolution5", new object[] { value, newName, transient })[0]; }

        [SoapDocumentMethod(Ns + "DeliverSolution5", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSDoChargeOPResultOfBoolean DeliverSolution5(EnVCSolution solution, DtOtherCustomerInfo deliverTo) { return (WSDoChargeOPResultOfBoolean)Invoke("DeliverSolution5", new object[] { solution, deliverTo })[0]; }

        [SoapDocumentMethod(Ns + "SaveSchedule_GZip", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public WSDoChargeOPResultOfBoolean SaveSchedule_GZip(EnVCSolution solution, string description, byte[] value) { return (WSDoChargeOPResultOfBoolean)Invoke("SaveSchedule_GZip", new object[] { solution, description, value })[0]; }

        [SoapDocumentMethod(Ns + "QuerySnapshot", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public DtSolutionSnapshot[] QuerySnapshot(EnVCSolution solution, int count) { return (DtSolutionSnapshot[])Invoke("QuerySnapshot", new object[] { solution, count })[0]; }

        [SoapDocumentMethod(Ns + "GetRollbackTransient", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public DtScheduleTransient GetRollbackTransient(DtSolutionSnapshot log) { return (DtScheduleTransient)Invoke("GetRollbackTransient", new object[] { log })[0]; }

        [SoapDocumentMethod(Ns + "WriteRollbackLog", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void WriteRollbackLog(DtSolutionSnapshot snapshot) { Invoke("WriteRollbackLog", new object[] { snapshot }); }

        [SoapDocumentMethod(Ns + "ClearSnapshot", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void ClearSnapshot(EnVCSolution solution) { Invoke("ClearSnapshot", new object[] { solution }); }
    }

    /// <summary>
    /// Enum members travel as their names, so renaming one changes the wire format while reordering
    /// them does not.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum SolutionState { Invalid, AtDesign, AtExecute, Recorded }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum TimeRecycleMode { SingleWeek, DoubleWeeks, OddAndEvenWeeks, Flat }

    /// <summary>
    /// Has only public settable properties, each written as an element named after it, so renaming
    /// a property changes the XML.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnVCSolution
    {
        public long AutoId { get; set; }
        public long CustomerId { get; set; }
        public long OwnerId { get; set; }
        public int SolutionVersion { get; set; }
        public SolutionState SolutionState { get; set; }
        public string Name { get; set; }
        public string Sequence { get; set; }
        public bool IsPublic { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public TimeRecycleMode RecycleMode { get; set; }
        public string ActiveDayArrRv { get; set; }
        public string SectionSizeArrRv { get; set; }
        /// <summary>
        /// DateTime values are sent as xs:dateTime text.
        /// </summary>
        public DateTime TimeOfCreate { get; set; }
        public DateTime TimeOfLastOpen { get; set; }
        public DateTime TimeOfLastSave { get; set; }
        public long SolutionId { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnVCSolutionCfg
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Key { get; set; }
        public string StringValue { get; set; }
        public int Int32Value { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class DtScheduleTransient
    {
        public long SolutionId { get; set; }
        /// <summary>
        /// A null array is left out of the message rather than sent as an empty list.
        /// </summary>
        public EnVCLessonAct[] LessonActList { get; set; }
        public EnVCPreSchedule[] PreScheduleList { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnVCLessonAct
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long LessonId { get; set; }
        public bool IsPreSchedule { get; set; }
        public bool IsDblAct { get; set; }
        public bool IsLocked { get; set; }
        /// <summary>
        /// TimeValue is a plain int here; the proxy applies no time-point encoding of its own.
        /// </summary>
        public int TimeValue { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnVCPreSchedule
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GradeLessonId { get; set; }
        public long LessonId { get; set; }
        public string ActTimeList { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class DtOtherCustomerInfo
    {
        public long AutoId { get; set; }
        public string CustomerName { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class DtSolutionSnapshot
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public DateTime SnapshotTime { get; set; }
        /// <summary>
        /// Bool members are always sent, and one that was never set is sent as false.
        /// </summary>
        public bool IsLogOfRollback { get; set; }
        public int CountOfActModified { get; set; }
        public string Description { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfEnVCSolution
    {
        /// <summary>
        /// Key holds a full solution object alongside the Text string.
        /// </summary>
        public EnVCSolution Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfListOfString
    {
        public string[] Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class WSDoChargeOPResultOfEnVCSolution
    {
        public bool IsSuccessful { get; set; }
        public string Infomation { get; set; }
        public string FailToUrl { get; set; }
        public EnVCSolution Data { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class WSDoChargeOPResultOfBoolean
    {
        public bool IsSuccessful { get; set; }
        public string Infomation { get; set; }
        public string FailToUrl { get; set; }
        public bool Data { get; set; }
    }
}
