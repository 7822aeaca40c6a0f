namespace Evrinia.K12VC.WSAdapter.BaseDataMngRef {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public partial class EnVCArea {
        
        private long autoIdField;
        
        private long solutionIdField;
        
        private string outAppIdField;
        
        private string nameField;
        
        private string sequenceField;
        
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
        public string OutAppId {
            get {
                return this.outAppIdField;
            }
            set {
                this.outAppIdField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public partial class KeyValuePairOfDbCrudEnVCResource {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public partial class KeyValueOfDbCrudEnVCResource {
        
        private KeyValuePairOfDbCrudEnVCResource keyValuePairField;
        
        private DbCrud keyField;
        
        private EnVCResource valueField;
        
        /// <remarks/>
        public KeyValuePairOfDbCrudEnVCResource KeyValuePair {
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
        public EnVCResource Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
