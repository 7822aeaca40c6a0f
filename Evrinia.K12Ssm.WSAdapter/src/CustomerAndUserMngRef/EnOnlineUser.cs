namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrinia.com.cn/")]
    public class EnOnlineUser
    {
        private long customerIdField;

        private long userIdField;

        private string customerNameField;

        private CustomerKind customerKindField;

        private string regionalismNameField;

        private System.DateTime timeOfRegisterField;

        private System.DateTime timeOfLastLoginField;

        private string clientAppVersionField;

        private bool isAdminField;

        private string employeeNameField;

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

        public long UserId
        {
            get
            {
                return this.userIdField;
            }
            set
            {
                this.userIdField = value;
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

        public System.DateTime TimeOfLastLogin
        {
            get
            {
                return this.timeOfLastLoginField;
            }
            set
            {
                this.timeOfLastLoginField = value;
            }
        }

        public string ClientAppVersion
        {
            get
            {
                return this.clientAppVersionField;
            }
            set
            {
                this.clientAppVersionField = value;
            }
        }

        public bool IsAdmin
        {
            get
            {
                return this.isAdminField;
            }
            set
            {
                this.isAdminField = value;
            }
        }

        public string EmployeeName
        {
            get
            {
                return this.employeeNameField;
            }
            set
            {
                this.employeeNameField = value;
            }
        }
    }
}
