namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public class WSCustomerRegEntity {
        
        private string customerNameField;
        
        private CustomerKind customerKindField;
        
        private long customerAreaIdField;
        
        private string customerTelephoneField;
        
        private string adminLoginIdField;
        
        private string adminPasswordField;
        
        private string contacterField;
        
        private string contacterIMCodeField;
        
        private string contacterTelephoneField;
        
        private string registerNoteField;
        
        public string CustomerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
            }
        }
        
        public CustomerKind CustomerKind {
            get {
                return this.customerKindField;
            }
            set {
                this.customerKindField = value;
            }
        }
        
        public long CustomerAreaId {
            get {
                return this.customerAreaIdField;
            }
            set {
                this.customerAreaIdField = value;
            }
        }
        
        public string CustomerTelephone {
            get {
                return this.customerTelephoneField;
            }
            set {
                this.customerTelephoneField = value;
            }
        }
        
        public string AdminLoginId {
            get {
                return this.adminLoginIdField;
            }
            set {
                this.adminLoginIdField = value;
            }
        }
        
        public string AdminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }
        
        public string Contacter {
            get {
                return this.contacterField;
            }
            set {
                this.contacterField = value;
            }
        }
        
        public string ContacterIMCode {
            get {
                return this.contacterIMCodeField;
            }
            set {
                this.contacterIMCodeField = value;
            }
        }
        
        public string ContacterTelephone {
            get {
                return this.contacterTelephoneField;
            }
            set {
                this.contacterTelephoneField = value;
            }
        }
        
        public string RegisterNote {
            get {
                return this.registerNoteField;
            }
            set {
                this.registerNoteField = value;
            }
        }
    }
}
