// 截断的 LessonMngRef 生成代码中缺失、编译所需的类型（成员取自 Evrinia.K12VC.Model 的同名类型）
namespace Evrinia.K12VC.WSAdapter.LessonMngRef
{
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum DbCrud { Unknown, Create, Delete, Update, Retrieve }

    /// <summary>
    /// Member names such as SquadManger are the XML values on the wire, so their spelling has to
    /// stay as it is.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum EntityRelationKind { Invalid, SquadManger, ClassroomManger, ResourceManger, AreaLsn, GroupMember }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum SolutionState { Invalid, AtDesign, AtExecute, Recorded }

    /// <summary>
    /// This type is distinct from the model's TimeRecycleMode that VcSolution reads, so values must
    /// be converted rather than assigned between them.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum TimeRecycleMode { SingleWeek, DoubleWeeks, OddAndEvenWeeks, Flat }

    /// <summary>
    /// Also serialized by name; the member order affects only the integer values inside this
    /// program.
    /// </summary>
    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public enum LessonCombinedKind { Standard, MultiResource, Assemblage, Selective, Delamination, OddEvenWeek, SimulOddEvenWeek, Movement }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public partial class EnVCLessonCategory
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
    }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public partial class KeyValuePairOfDbCrudEnVCLesson { }

    [XmlType(Namespace = "http://www.evrinia.com.cn/")]
    public partial class KeyValueOfDbCrudEnVCLesson
    {
        /// <summary>
        /// Each property is written as a child element, and Key travels as the DbCrud member name.
        /// </summary>
        public KeyValuePairOfDbCrudEnVCLesson KeyValuePair { get; set; }
        public DbCrud Key { get; set; }
        public EnVCLesson Value { get; set; }
    }
}
