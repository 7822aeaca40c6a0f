namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evrinia.com.cn/")]
    public class WSLoginResult
    {
        
        private EnEMCustomer customerField;
        
        private EnEMUser userField;
        
        private bool isApplicationTestingField;
        
        private WSLoginResult_Msg messageField;
        
        private KeyTextOfString[] paraListField;
        
        private int[] authorityListField;
        
        public EnEMCustomer Customer
        {
            get
            {
                return this.customerField;
            }
            set
            {
                this.customerField = value;
            }
        }
        
        public EnEMUser User
        {
            get
            {
                return this.userField;
            }
            set
            {
                this.userField = value;
            }
        }
        
        public bool IsApplicationTesting
        {
            get
            {
                return this.isApplicationTestingField;
            }
            set
            {
                this.isApplicationTestingField = value;
            }
        }
        
        public WSLoginResult_Msg Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
        
        public KeyTextOfString[] ParaList
        {
            get
            {
                return this.paraListField;
            }
            set
            {
                this.paraListField = value;
            }
        }
        
        public int[] AuthorityList
        {
            get
            {
                return this.authorityListField;
            }
            set
            {
                this.authorityListField = value;
            }
        }
    }
}
