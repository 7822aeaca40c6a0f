namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public class WSLoginParams {
        private LoginKind loginKindField;
        
        private string clientAppIdField;
        
        private string clientAppVersionField;
        
        private string clientHostNameField;
        
        private string clientOSVersionField;
        
        private KeyTextOfString[] paraListField;
        
        public LoginKind LoginKind {
            get {
                return this.loginKindField;
            }
            set {
                this.loginKindField = value;
            }
        }
        
        public string ClientAppId {
            get {
                return this.clientAppIdField;
            }
            set {
                this.clientAppIdField = value;
            }
        }
        
        public string ClientAppVersion {
            get {
                return this.clientAppVersionField;
            }
            set {
                this.clientAppVersionField = value;
            }
        }
        
        public string ClientHostName {
            get {
                return this.clientHostNameField;
            }
            set {
                this.clientHostNameField = value;
            }
        }
        
        public string ClientOSVersion {
            get {
                return this.clientOSVersionField;
            }
            set {
                this.clientOSVersionField = value;
            }
        }
        
        public KeyTextOfString[] ParaList {
            get {
                return this.paraListField;
            }
            set {
                this.paraListField = value;
            }
        }
    }
}
