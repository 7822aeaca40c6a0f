// 选课管理服务的 SOAP 代理（生成代码已缺失，按 XKMngAdapter 的调用补写：只含被调用的方法）
namespace Evrinia.K12VC.WSAdapter.XKMngRef
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Uses the same document-style scheme as the solution proxy. Each method posts to Url with a
    /// SOAPAction of the namespace plus the method name, and returns element 0 of Invoke's result
    /// cast to its type.
    /// </summary>
    [WebServiceBinding(Name = "XKMngSvcSoap", Namespace = "http://www.evrinia.com.cn/")]
    public class XKMngSvc : SoapHttpClientProtocol
    {
        /// <summary>
        /// Must equal the service's target namespace, because it is used for both the SOAPAction
        /// and the message wrappers.
        /// </summary>
        const string Ns = "http://www.evrinia.com.cn/";

        /// <summary>
        /// The default endpoint on the local host; assign Url before calling to reach another
        /// server.
        /// </summary>
        public XKMngSvc() { Url = "http://localhost/K12SsmWS/XKMngSvc.asmx"; }

        [SoapDocumentMethod(Ns + "GroupList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnXK_Group[] GroupList(long solutionId) { return (EnXK_Group[])Invoke("GroupList", new object[] { solutionId })[0]; }

        [SoapDocumentMethod(Ns + "LessonList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnXK_Lesson[] LessonList(long solutionId) { return (EnXK_Lesson[])Invoke("LessonList", new object[] { solutionId })[0]; }

        [SoapDocumentMethod(Ns + "ListStudentLesson", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnXK_StudentLesson[] ListStudentLesson(long solutionId, long groupId) { return (EnXK_StudentLesson[])Invoke("ListStudentLesson", new object[] { solutionId, groupId })[0]; }

        [SoapDocumentMethod(Ns + "GroupAdd", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfEnXK_Group GroupAdd(EnXK_Group value) { return (KeyTextOfEnXK_Group)Invoke("GroupAdd", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "GroupDelete", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean GroupDelete(EnXK_Group value) { return (KeyTextOfBoolean)Invoke("GroupDelete", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "GroupModify", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean GroupModify(EnXK_Group value) { return (KeyTextOfBoolean)Invoke("GroupModify", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "SetGroupStudent", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean SetGroupStudent(EnXK_Group group, EnXK_Student[] studentList, bool isAppend) { return (KeyTextOfBoolean)Invoke("SetGroupStudent", new object[] { group, studentList, isAppend })[0]; }

        [SoapDocumentMethod(Ns + "LessonAdd", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfEnXK_Lesson LessonAdd(EnXK_Lesson value) { return (KeyTextOfEnXK_Lesson)Invoke("LessonAdd", new object[] { value })[0]; }

        /// <summary>
        /// Delete and modify send the full lesson object, the same as the add call.
        /// </summary>
        [SoapDocumentMethod(Ns + "LessonDelete", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean LessonDelete(EnXK_Lesson value) { return (KeyTextOfBoolean)Invoke("LessonDelete", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "LessonModify", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public KeyTextOfBoolean LessonModify(EnXK_Lesson value) { return (KeyTextOfBoolean)Invoke("LessonModify", new object[] { value })[0]; }

        [SoapDocumentMethod(Ns + "ListStudentByGroup", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public EnXK_Student[] ListStudentByGroup(EnXK_Group group) { return (EnXK_Student[])Invoke("ListStudentByGroup", new object[] { group })[0]; }
    }

    // 生成代码的异步委托所引用的事件参数（异步调用未被使用）
    public class GroupListCompletedEventArgs : EventArgs { }
    public class LessonListCompletedEventArgs : EventArgs { }
    public class ListStudentLessonCompletedEventArgs : EventArgs { }
    public class GroupAddCompletedEventArgs : EventArgs { }
    public class GroupDeleteCompletedEventArgs : EventArgs { }
    public class GroupModifyCompletedEventArgs : EventArgs { }
    public class SetGroupStudentCompletedEventArgs : EventArgs { }
    public class LessonAddCompletedEventArgs : EventArgs { }
    public class LessonDeleteCompletedEventArgs : EventArgs { }
    public class LessonModifyCompletedEventArgs : EventArgs { }
    public class ListStudentByGroupCompletedEventArgs : EventArgs { }

    /// <summary>
    /// Property names become element names, so they must match the service's schema.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnXK_Group
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Value types are always written, so an unset ExStudentCount is sent as 0.
        /// </summary>
        public int ExStudentCount { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnXK_Lesson
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long GroupId { get; set; }
        public string LessonCode { get; set; }
        /// <summary>
        /// LessonKind is free text here rather than an enum, so any value the service sends
        /// deserializes.
        /// </summary>
        public string LessonKind { get; set; }
        public long SubjectId { get; set; }
        public long TeacherId { get; set; }
        /// <summary>
        /// ActCount is an int that is sent even when unset, as 0.
        /// </summary>
        public int ActCount { get; set; }
        public string Remark { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnXK_Student
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long SquadId { get; set; }
        public string RegisterId { get; set; }
        public string RegisterId_Short { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// IsInvalid is always sent, and it is false when never set.
        /// </summary>
        public bool IsInvalid { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class EnXK_StudentLesson
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        /// <summary>
        /// GroupId, StudentId and SubjectId are plain long values, and no references are resolved
        /// on this side.
        /// </summary>
        public long GroupId { get; set; }
        public long StudentId { get; set; }
        public long SubjectId { get; set; }
        public string LessonKind { get; set; }
        public int ActCount { get; set; }
        /// <summary>
        /// A double serializes as xs:double, so fractional marks survive the round trip.
        /// </summary>
        public double SubjectMark { get; set; }
        public string Remark { get; set; }
        public long LessonId { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfEnXK_Group
    {
        /// <summary>
        /// Key holds the group object as the service sent it back, with Text as a string beside it.
        /// </summary>
        public EnXK_Group Key { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfEnXK_Lesson
    {
        public EnXK_Lesson Key { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// A separate type from SolutionMngRef.KeyTextOfBoolean with the same shape; despite matching
    /// XML, the two are not interchangeable in C#.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public class KeyTextOfBoolean
    {
        public bool Key { get; set; }
        public string Text { get; set; }
    }
}
