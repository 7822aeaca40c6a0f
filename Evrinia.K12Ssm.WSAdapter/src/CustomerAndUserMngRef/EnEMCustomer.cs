namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrinia.com.cn/")]
    public class EnEMCustomer
    {
        private long autoIdField;

        private long agencyIdField;

        private System.DateTime timeOfRegisterField;

        private string customerNameField;

        private CustomerKind customerKindField;

        private long regionalismIdField;

        private string regionalismCodeField;

        private string regionalismNameField;

        private long salesIdField;

        private long organizationIdField;

        private string organizationCodeField;

        private string organizationNameField;

        private System.Guid customerCodeField;

        private string customerTelephoneField;

        private string contacterField;

        private string contacterTelephoneField;

        private string contacterIMCodeField;

        private string registerNoteField;

        private CustomerState customerStateField;

        private bool isSimpleField;

        private bool isTrialEndField;

        private bool isLockedField;

        private System.DateTime expireField;

        private int maxTeacherCountField;

        private bool isToFocusField;

        private string tSRemarkField;

        private System.DateTime lastLoginTimeField;

        private string lastLoginIdField;

        private string lastLoginClientAppField;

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

        public long AgencyId
        {
            get
            {
                return this.agencyIdField;
            }
            set
            {
                this.agencyIdField = value;
            }
        }

        public System.DateTime TimeOfRegister
        {
            get
            {
                return this.timeOfRegisterField;
            }
            set
            {
                this.timeOfRegisterField = value;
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

        public long RegionalismId
        {
            get
            {
                return this.regionalismIdField;
            }
            set
            {
                this.regionalismIdField = value;
            }
        }

        public string RegionalismCode
        {
            get
            {
                return this.regionalismCodeField;
            }
            set
            {
                this.regionalismCodeField = value;
            }
        }

        public string RegionalismName
        {
            get
            {
                return this.regionalismNameField;
            }
            set
            {
                this.regionalismNameField = value;
            }
        }

        public long SalesId
        {
            get
            {
                return this.salesIdField;
            }
            set
            {
                this.salesIdField = value;
            }
        }

        public long OrganizationId
        {
            get
            {
                return this.organizationIdField;
            }
            set
            {
                this.organizationIdField = value;
            }
        }

        public string OrganizationCode
        {
            get
            {
                return this.organizationCodeField;
            }
            set
            {
                this.organizationCodeField = value;
            }
        }

        public string OrganizationName
        {
            get
            {
                return this.organizationNameField;
            }
            set
            {
                this.organizationNameField = value;
            }
        }

        public System.Guid CustomerCode
        {
            get
            {
                return this.customerCodeField;
            }
            set
            {
                this.customerCodeField = value;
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

        public string RegisterNote
        {
            get
            {
                return this.registerNoteField;
            }
            set
            {
                this.registerNoteField = value;
            }
        }

        public CustomerState CustomerState
        {
            get
            {
                return this.customerStateField;
            }
            set
            {
                this.customerStateField = value;
            }
        }

        public bool IsSimple
        {
            get
            {
                return this.isSimpleField;
            }
            set
            {
                this.isSimpleField = value;
            }
        }

        public bool IsTrialEnd
        {
            get
            {
                return this.isTrialEndField;
            }
            set
            {
                this.isTrialEndField = value;
            }
        }

        public bool IsLocked
        {
            get
            {
                return this.isLockedField;
            }
            set
            {
                this.isLockedField = value;
            }
        }

        public System.DateTime Expire
        {
            get
            {
                return this.expireField;
            }
            set
            {
                this.expireField = value;
            }
        }

        public int MaxTeacherCount
        {
            get
            {
                return this.maxTeacherCountField;
            }
            set
            {
                this.maxTeacherCountField = value;
            }
        }

        public bool IsToFocus
        {
            get
            {
                return this.isToFocusField;
            }
            set
            {
                this.isToFocusField = value;
            }
        }

        public string TSRemark
        {
            get
            {
                return this.tSRemarkField;
            }
            set
            {
                this.tSRemarkField = value;
            }
        }

        public System.DateTime LastLoginTime
        {
            get
            {
                return this.lastLoginTimeField;
            }
            set
            {
                this.lastLoginTimeField = value;
            }
        }

        public string LastLoginId
        {
            get
            {
                return this.lastLoginIdField;
            }
            set
            {
                this.lastLoginIdField = value;
            }
        }

        public string LastLoginClientApp
        {
            get
            {
                return this.lastLoginClientAppField;
            }
            set
            {
                this.lastLoginClientAppField = value;
            }
        }
    }
}
