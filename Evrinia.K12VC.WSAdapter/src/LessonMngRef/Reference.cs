namespace Evrinia.K12VC.WSAdapter.LessonMngRef {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnVCLesson {
        
        private long autoIdField;
        
        private long solutionIdField;
        
        private long ownerIdField;
        
        private string ownerNameField;
        
        private long lessonCategoryIdField;
        
        private string lessonCategoryNameField;
        
        private long refGradeIdField;
        
        private long gradeLessonIdField;
        
        private LessonCombinedKind combinedKindField;
        
        private int lessonActCountField;
        
        private int dblLessonActCountField;
        
        private string groupForBalanceField;
        
        private string lessonAliasField;
        
        private string sequenceField;
        
        private string remarkField;
        
        private bool isOutOfSyncField;
        
        private long subject1IdField;
        
        private long subject2IdField;
        
        private long subject3IdField;
        
        private long subject4IdField;
        
        private long subject5IdField;
        
        private long subject6IdField;
        
        private string delamination1Field;
        
        private string delamination2Field;
        
        private string delamination3Field;
        
        private string delamination4Field;
        
        private string delamination5Field;
        
        private string delamination6Field;
        
        private long squad1IdField;
        
        private long squad2IdField;
        
        private long squad3IdField;
        
        private long squad4IdField;
        
        private long squad5IdField;
        
        private long squad6IdField;
        
        private long squad7IdField;
        
        private long squad8IdField;
        
        private long squad9IdField;
        
        private long squad10IdField;
        
        private long squad11IdField;
        
        private long squad12IdField;
        
        private long teacher1IdField;
        
        private long teacher2IdField;
        
        private long teacher3IdField;
        
        private long teacher4IdField;
        
        private long teacher5IdField;
        
        private long teacher6IdField;
        
        private long teacher7IdField;
        
        private long teacher8IdField;
        
        private long teacher9IdField;
        
        private long teacher10IdField;
        
        private long teacher11IdField;
        
        private long teacher12IdField;
        
        private long classroom1IdField;
        
        private long classroom2IdField;
        
        private long classroom3IdField;
        
        private long classroom4IdField;
        
        private long classroom5IdField;
        
        private long classroom6IdField;
        
        private long resource1IdField;
        
        private long resource2IdField;
        
        private long resource3IdField;
        
        private long resource4IdField;
        
        private long resource5IdField;
        
        private long resource6IdField;
        
        private string actTimeListField;
        
        /// <remarks/>
        public long AutoId {
            get {
                return this.autoIdField;
            }
            set {
                this.autoIdField = value;
            }
        }
        
        /// <remarks/>
        public long SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }
        
        /// <remarks/>
        public long OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        public string OwnerName {
            get {
                return this.ownerNameField;
            }
            set {
                this.ownerNameField = value;
            }
        }
        
        /// <remarks/>
        public long LessonCategoryId {
            get {
                return this.lessonCategoryIdField;
            }
            set {
                this.lessonCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        public string LessonCategoryName {
            get {
                return this.lessonCategoryNameField;
            }
            set {
                this.lessonCategoryNameField = value;
            }
        }
        
        /// <remarks/>
        public long RefGradeId {
            get {
                return this.refGradeIdField;
            }
            set {
                this.refGradeIdField = value;
            }
        }
        
        /// <remarks/>
        public long GradeLessonId {
            get {
                return this.gradeLessonIdField;
            }
            set {
                this.gradeLessonIdField = value;
            }
        }
        
        /// <remarks/>
        public LessonCombinedKind CombinedKind {
            get {
                return this.combinedKindField;
            }
            set {
                this.combinedKindField = value;
            }
        }
        
        /// <remarks/>
        public int LessonActCount {
            get {
                return this.lessonActCountField;
            }
            set {
                this.lessonActCountField = value;
            }
        }
        
        /// <remarks/>
        public int DblLessonActCount {
            get {
                return this.dblLessonActCountField;
            }
            set {
                this.dblLessonActCountField = value;
            }
        }
        
        /// <remarks/>
        public string GroupForBalance {
            get {
                return this.groupForBalanceField;
            }
            set {
                this.groupForBalanceField = value;
            }
        }
        
        /// <remarks/>
        public string LessonAlias {
            get {
                return this.lessonAliasField;
            }
            set {
                this.lessonAliasField = value;
            }
        }
        
        /// <remarks/>
        public string Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
        
        /// <remarks/>
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOutOfSync {
            get {
                return this.isOutOfSyncField;
            }
            set {
                this.isOutOfSyncField = value;
            }
        }
        
        /// <remarks/>
        public long Subject1Id {
            get {
                return this.subject1IdField;
            }
            set {
                this.subject1IdField = value;
            }
        }
        
        /// <remarks/>
        public long Subject2Id {
            get {
                return this.subject2IdField;
            }
            set {
                this.subject2IdField = value;
            }
        }
        
        /// <remarks/>
        public long Subject3Id {
            get {
                return this.subject3IdField;
            }
            set {
                this.subject3IdField = value;
            }
        }
        
        /// <remarks/>
        public long Subject4Id {
            get {
                return this.subject4IdField;
            }
            set {
                this.subject4IdField = value;
            }
        }
        
        /// <remarks/>
        public long Subject5Id {
            get {
                return this.subject5IdField;
            }
            set {
                this.subject5IdField = value;
            }
        }
        
        /// <remarks/>
        public long Subject6Id {
            get {
                return this.subject6IdField;
            }
            set {
                this.subject6IdField = value;
            }
        }
        
        /// <remarks/>
        public string Delamination1 {
            get {
                return this.delamination1Field;
            }
            set {
                this.delamination1Field = value;
            }
        }
        
        /// <remarks/>
        public string Delamination2 {
            get {
                return this.delamination2Field;
            }
            set {
                this.delamination2Field = value;
            }
        }
        
        /// <remarks/>
        public string Delamination3 {
            get {
                return this.delamination3Field;
            }
            set {
                this.delamination3Field = value;
            }
        }
        
        /// <remarks/>
        public string Delamination4 {
            get {
                return this.delamination4Field;
            }
            set {
                this.delamination4Field = value;
            }
        }
        
        /// <remarks/>
        public string Delamination5 {
            get {
                return this.delamination5Field;
            }
            set {
                this.delamination5Field = value;
            }
        }
        
        /// <remarks/>
        public string Delamination6 {
            get {
                return this.delamination6Field;
            }
            set {
                this.delamination6Field = value;
            }
        }
        
        /// <remarks/>
        public long Squad1Id {
            get {
                return this.squad1IdField;
            }
            set {
                this.squad1IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad2Id {
            get {
                return this.squad2IdField;
            }
            set {
                this.squad2IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad3Id {
            get {
                return this.squad3IdField;
            }
            set {
                this.squad3IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad4Id {
            get {
                return this.squad4IdField;
            }
            set {
                this.squad4IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad5Id {
            get {
                return this.squad5IdField;
            }
            set {
                this.squad5IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad6Id {
            get {
                return this.squad6IdField;
            }
            set {
                this.squad6IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad7Id {
            get {
                return this.squad7IdField;
            }
            set {
                this.squad7IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad8Id {
            get {
                return this.squad8IdField;
            }
            set {
                this.squad8IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad9Id {
            get {
                return this.squad9IdField;
            }
            set {
                this.squad9IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad10Id {
            get {
                return this.squad10IdField;
            }
            set {
                this.squad10IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad11Id {
            get {
                return this.squad11IdField;
            }
            set {
                this.squad11IdField = value;
            }
        }
        
        /// <remarks/>
        public long Squad12Id {
            get {
                return this.squad12IdField;
            }
            set {
                this.squad12IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher1Id {
            get {
                return this.teacher1IdField;
            }
            set {
                this.teacher1IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher2Id {
            get {
                return this.teacher2IdField;
            }
            set {
                this.teacher2IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher3Id {
            get {
                return this.teacher3IdField;
            }
            set {
                this.teacher3IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher4Id {
            get {
                return this.teacher4IdField;
            }
            set {
                this.teacher4IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher5Id {
            get {
                return this.teacher5IdField;
            }
            set {
                this.teacher5IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher6Id {
            get {
                return this.teacher6IdField;
            }
            set {
                this.teacher6IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher7Id {
            get {
                return this.teacher7IdField;
            }
            set {
                this.teacher7IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher8Id {
            get {
                return this.teacher8IdField;
            }
            set {
                this.teacher8IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher9Id {
            get {
                return this.teacher9IdField;
            }
            set {
                this.teacher9IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher10Id {
            get {
                return this.teacher10IdField;
            }
            set {
                this.teacher10IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher11Id {
            get {
                return this.teacher11IdField;
            }
            set {
                this.teacher11IdField = value;
            }
        }
        
        /// <remarks/>
        public long Teacher12Id {
            get {
                return this.teacher12IdField;
            }
            set {
                this.teacher12IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom1Id {
            get {
                return this.classroom1IdField;
            }
            set {
                this.classroom1IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom2Id {
            get {
                return this.classroom2IdField;
            }
            set {
                this.classroom2IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom3Id {
            get {
                return this.classroom3IdField;
            }
            set {
                this.classroom3IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom4Id {
            get {
                return this.classroom4IdField;
            }
            set {
                this.classroom4IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom5Id {
            get {
                return this.classroom5IdField;
            }
            set {
                this.classroom5IdField = value;
            }
        }
        
        /// <remarks/>
        public long Classroom6Id {
            get {
                return this.classroom6IdField;
            }
            set {
                this.classroom6IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource1Id {
            get {
                return this.resource1IdField;
            }
            set {
                this.resource1IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource2Id {
            get {
                return this.resource2IdField;
            }
            set {
                this.resource2IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource3Id {
            get {
                return this.resource3IdField;
            }
            set {
                this.resource3IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource4Id {
            get {
                return this.resource4IdField;
            }
            set {
                this.resource4IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource5Id {
            get {
                return this.resource5IdField;
            }
            set {
                this.resource5IdField = value;
            }
        }
        
        /// <remarks/>
        public long Resource6Id {
            get {
                return this.resource6IdField;
            }
            set {
                this.resource6IdField = value;
            }
        }
        
        /// <remarks/>
        public string ActTimeList {
            get {
                return this.actTimeListField;
            }
            set {
                this.actTimeListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfDbCrudEnVCGradeLesson {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValueOfDbCrudEnVCGradeLesson {
        
        private KeyValuePairOfDbCrudEnVCGradeLesson keyValuePairField;
        
        private DbCrud keyField;
        
        private EnVCGradeLesson valueField;
        
        /// <remarks/>
        public KeyValuePairOfDbCrudEnVCGradeLesson KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public DbCrud Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public EnVCGradeLesson Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnVCGradeLessonEx))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnVCGradeLesson {
        
        private long autoIdField;
        
        private long solutionIdField;
        
        private long ownerIdField;
        
        private string ownerNameField;
        
        private long lessonCategoryIdField;
        
        private string lessonCategoryNameField;
        
        private long gradeIdField;
        
        private long subjectIdField;
        
        private bool isOutOfSyncField;
        
        private int lessonActCountField;
        
        private int dblLessonActCountField;
        
        private string groupForBalanceField;
        
        /// <remarks/>
        public long AutoId {
            get {
                return this.autoIdField;
            }
            set {
                this.autoIdField = value;
            }
        }
        
        /// <remarks/>
        public long SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }
        
        /// <remarks/>
        public long OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        public string OwnerName {
            get {
                return this.ownerNameField;
            }
            set {
                this.ownerNameField = value;
            }
        }
        
        /// <remarks/>
        public long LessonCategoryId {
            get {
                return this.lessonCategoryIdField;
            }
            set {
                this.lessonCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        public string LessonCategoryName {
            get {
                return this.lessonCategoryNameField;
            }
            set {
                this.lessonCategoryNameField = value;
            }
        }
        
        /// <remarks/>
        public long GradeId {
            get {
                return this.gradeIdField;
            }
            set {
                this.gradeIdField = value;
            }
        }
        
        /// <remarks/>
        public long SubjectId {
            get {
                return this.subjectIdField;
            }
            set {
                this.subjectIdField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOutOfSync {
            get {
                return this.isOutOfSyncField;
            }
            set {
                this.isOutOfSyncField = value;
            }
        }
        
        /// <remarks/>
        public int LessonActCount {
            get {
                return this.lessonActCountField;
            }
            set {
                this.lessonActCountField = value;
            }
        }
        
        /// <remarks/>
        public int DblLessonActCount {
            get {
                return this.dblLessonActCountField;
            }
            set {
                this.dblLessonActCountField = value;
            }
        }
        
        /// <remarks/>
        public string GroupForBalance {
            get {
                return this.groupForBalanceField;
            }
            set {
                this.groupForBalanceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnVCGradeLessonEx : EnVCGradeLesson {
        
        private string exSequenceField;
        
        private EnVCLesson[] exItemsField;
        
        /// <remarks/>
        public string ExSequence {
            get {
                return this.exSequenceField;
            }
            set {
                this.exSequenceField = value;
            }
        }
        
        /// <remarks/>
        public EnVCLesson[] ExItems {
            get {
                return this.exItemsField;
            }
            set {
                this.exItemsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfDbCrudEnVCLessonCategory {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValueOfDbCrudEnVCLessonCategory {
        
        private KeyValuePairOfDbCrudEnVCLessonCategory keyValuePairField;
        
        private DbCrud keyField;
        
        private EnVCLessonCategory valueField;
        
        /// <remarks/>
        public KeyValuePairOfDbCrudEnVCLessonCategory KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public DbCrud Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public EnVCLessonCategory Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ImportDataContainerLsnArrange {
        
        private KeyValueOfDbCrudEnVCLessonCategory[] lessonCategoryListField;
        
        private KeyValueOfDbCrudEnVCGradeLesson[] gradeLessonListField;
        
        private KeyValueOfDbCrudEnVCLesson[] inheritLessonListField;
        
        private KeyValueOfDbCrudEnVCLesson[] specialLsnListField;
        
        /// <remarks/>
        public KeyValueOfDbCrudEnVCLessonCategory[] LessonCategoryList {
            get {
                return this.lessonCategoryListField;
            }
            set {
                this.lessonCategoryListField = value;
            }
        }
        
        /// <remarks/>
        public KeyValueOfDbCrudEnVCGradeLesson[] GradeLessonList {
            get {
                return this.gradeLessonListField;
            }
            set {
                this.gradeLessonListField = value;
            }
        }
        
        /// <remarks/>
        public KeyValueOfDbCrudEnVCLesson[] InheritLessonList {
            get {
                return this.inheritLessonListField;
            }
            set {
                this.inheritLessonListField = value;
            }
        }
        
        /// <remarks/>
        public KeyValueOfDbCrudEnVCLesson[] SpecialLsnList {
            get {
                return this.specialLsnListField;
            }
            set {
                this.specialLsnListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EntityIdf {
        
        private long solutionIdField;
        
        private string entityTypeNameField;
        
        private long entityIdField;
        
        /// <remarks/>
        public long SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }
        
        /// <remarks/>
        public string EntityTypeName {
            get {
                return this.entityTypeNameField;
            }
            set {
                this.entityTypeNameField = value;
            }
        }
        
        /// <remarks/>
        public long EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EntityRelation {
        
        private EntityRelationKind kindField;
        
        private EntityIdf fromField;
        
        private EntityIdf toField;
        
        /// <remarks/>
        public EntityRelationKind Kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        /// <remarks/>
        public EntityIdf From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        /// <remarks/>
        public EntityIdf To {
            get {
                return this.toField;
            }
            set {
                this.toField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnVCSolution {
        
        private long autoIdField;
        
        private long customerIdField;
        
        private long ownerIdField;
        
        private int solutionVersionField;
        
        private SolutionState solutionStateField;
        
        private string nameField;
        
        private string sequenceField;
        
        private bool isPublicField;
        
        private int yearField;
        
        private int monthField;
        
        private TimeRecycleMode recycleModeField;
        
        private string activeDayArrRvField;
        
        private string sectionSizeArrRvField;
        
        private System.DateTime timeOfCreateField;
        
        private System.DateTime timeOfLastOpenField;
        
        private System.DateTime timeOfLastSaveField;
        
        private long solutionIdField;
        
        /// <remarks/>
        public long AutoId {
            get {
                return this.autoIdField;
            }
            set {
                this.autoIdField = value;
            }
        }
        
        /// <remarks/>
        public long CustomerId {
            get {
                return this.customerIdField;
            }
            set {
                this.customerIdField = value;
            }
        }
        
        /// <remarks/>
        public long OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
        
        /// <remarks/>
        public int SolutionVersion {
            get {
                return this.solutionVersionField;
            }
            set {
                this.solutionVersionField = value;
            }
        }
        
        /// <remarks/>
        public SolutionState SolutionState {
            get {
                return this.solutionStateField;
            }
            set {
                this.solutionStateField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
            }
        }
        
        /// <remarks/>
        public bool IsPublic {
            get {
                return this.isPublicField;
            }
            set {
                this.isPublicField = value;
            }
        }
        
        /// <remarks/>
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public int Month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public TimeRecycleMode RecycleMode {
            get {
                return this.recycleModeField;
            }
            set {
                this.recycleModeField = value;
            }
        }
        
        /// <remarks/>
        public string ActiveDayArrRv {
            get {
                return this.activeDayArrRvField;
            }
            set {
                this.activeDayArrRvField = value;
            }
        }
        
        /// <remarks/>
        public string SectionSizeArrRv {
            get {
                return this.sectionSizeArrRvField;
            }
            set {
                this.sectionSizeArrRvField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TimeOfCreate {
            get {
                return this.timeOfCreateField;
            }
            set {
                this.timeOfCreateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TimeOfLastOpen {
            get {
                return this.timeOfLastOpenField;
            }
            set {
                this.timeOfLastOpenField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TimeOfLastSave {
            get {
                return this.timeOfLastSaveField;
            }
            set {
                this.timeOfLastSaveField = value;
            }
        }
        
        /// <remarks/>
        public long SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfEnVCLessonString {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyTextOfEnVCLesson {
        
        private KeyValuePairOfEnVCLessonString keyValuePairField;
        
        private EnVCLesson keyField;
        
        private string textField;
        
        /// <remarks/>
        public KeyValuePairOfEnVCLessonString KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public EnVCLesson Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EnVCPreSchedule {
        
        private long autoIdField;
        
        private long solutionIdField;
        
        private long gradeLessonIdField;
        
        private long lessonIdField;
        
        private string actTimeListField;
        
        /// <remarks/>
        public long AutoId {
            get {
                return this.autoIdField;
            }
            set {
                this.autoIdField = value;
            }
        }
        
        /// <remarks/>
        public long SolutionId {
            get {
                return this.solutionIdField;
            }
            set {
                this.solutionIdField = value;
            }
        }
        
        /// <remarks/>
        public long GradeLessonId {
            get {
                return this.gradeLessonIdField;
            }
            set {
                this.gradeLessonIdField = value;
            }
        }
        
        /// <remarks/>
        public long LessonId {
            get {
                return this.lessonIdField;
            }
            set {
                this.lessonIdField = value;
            }
        }
        
        /// <remarks/>
        public string ActTimeList {
            get {
                return this.actTimeListField;
            }
            set {
                this.actTimeListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfEnVCGradeLessonExString {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyTextOfEnVCGradeLessonEx {
        
        private KeyValuePairOfEnVCGradeLessonExString keyValuePairField;
        
        private EnVCGradeLessonEx keyField;
        
        private string textField;
        
        /// <remarks/>
        public KeyValuePairOfEnVCGradeLessonExString KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public EnVCGradeLessonEx Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfBooleanString {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyTextOfBoolean {
        
        private KeyValuePairOfBooleanString keyValuePairField;
        
        private bool keyField;
        
        private string textField;
        
        /// <remarks/>
        public KeyValuePairOfBooleanString KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public bool Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyValuePairOfEnVCLessonCategoryString {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34283")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyTextOfEnVCLessonCategory {
        
        private KeyValuePairOfEnVCLessonCategoryString keyValuePairField;
        
        private EnVCLessonCategory keyField;
        
        private string textField;
        
        /// <remarks/>
        public KeyValuePairOfEnVCLessonCategoryString KeyValuePair {
            get {
                return this.keyValuePairField;
            }
            set {
                this.keyValuePairField = value;
            }
        }
        
        /// <remarks/>
        public EnVCLessonCategory Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
}

namespace Evrinia.K12VC.WSAdapter.LessonMngRef {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddLessonCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal AddLessonCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyTextOfEnVCLessonCategory Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyTextOfEnVCLessonCategory)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ModifyLessonCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ModifyLessonCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyTextOfBoolean Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyTextOfBoolean)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteLessonCategoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DeleteLessonCategoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyTextOfBoolean Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyTextOfBoolean)(this.results[0]));
            }
        }
    }
}
