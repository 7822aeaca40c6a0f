namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrinia.com.cn/")]
    public class EnEMCustomerMR
    {
        private long autoIdField;

        private long customerIdField;

        private System.DateTime timeOfCommitField;

        private bool isCheckedField;

        private string customerNameField;

        private CustomerKind customerKindField;

        private string customerTelephoneField;

        private string contacterField;

        private string contacterTelephoneField;

        private string contacterIMCodeField;

        private string remarkField;

        public long AutoId
        {
            get
            {
                return this.autoIdField;
            }
            set
            {
                this.autoIdField = value;
            }
        }

        public long CustomerId
        {
            get
            {
                return this.customerIdField;
            }
            set
            {
                this.customerIdField = value;
            }
        }

        public System.DateTime TimeOfCommit
        {
            get
            {
                return this.timeOfCommitField;
            }
            set
            {
                this.timeOfCommitField = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return this.isCheckedField;
            }
            set
            {
                this.isCheckedField = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return this.customerNameField;
            }
            set
            {
                this.customerNameField = value;
            }
        }

        public CustomerKind CustomerKind
        {
            get
            {
                return this.customerKindField;
            }
            set
            {
                this.customerKindField = value;
            }
        }

        public string CustomerTelephone
        {
            get
            {
                return this.customerTelephoneField;
            }
            set
            {
                this.customerTelephoneField = value;
            }
        }

        public string Contacter
        {
            get
            {
                return this.contacterField;
            }
            set
            {
                this.contacterField = value;
            }
        }

        public string ContacterTelephone
        {
            get
            {
                return this.contacterTelephoneField;
            }
            set
            {
                this.contacterTelephoneField = value;
            }
        }

        public string ContacterIMCode
        {
            get
            {
                return this.contacterIMCodeField;
            }
            set
            {
                this.contacterIMCodeField = value;
            }
        }

        public string Remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }
}
