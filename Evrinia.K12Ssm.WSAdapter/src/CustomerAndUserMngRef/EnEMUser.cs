namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrinia.com.cn/")]
    public class EnEMUser
    {
        private long autoIdField;

        private long customerIdField;

        private string customerNameField;

        private long employeeIdField;

        private string employeeNameField;

        private bool isAdminField;

        private UserState userStateField;

        private string loginIdField;

        private string passwordField;

        private System.DateTime lastLoginTimeField;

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

        public long EmployeeId
        {
            get
            {
                return this.employeeIdField;
            }
            set
            {
                this.employeeIdField = value;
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

        public UserState UserState
        {
            get
            {
                return this.userStateField;
            }
            set
            {
                this.userStateField = value;
            }
        }

        public string LoginId
        {
            get
            {
                return this.loginIdField;
            }
            set
            {
                this.loginIdField = value;
            }
        }

        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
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
