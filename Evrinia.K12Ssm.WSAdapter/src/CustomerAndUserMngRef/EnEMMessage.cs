namespace Evrinia.K12Ssm.WSAdapter.CustomerAndUserMngRef
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.evrinia.com.cn/")]
    public class EnEMMessage
    {
        private long autoIdField;

        private long senderCustomerIdField;

        private long senderUserIdField;

        private string senderCustomerNameField;

        private string senderUserNameField;

        private System.DateTime timeOfSendField;

        private string contentField;

        private long receiverCustomerIdField;

        private long receiverUserIdField;

        private string receiverCustomerNameField;

        private string receiverUserNameField;

        private bool isReceivedField;

        private System.DateTime timeOfReceiveField;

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

        public long SenderCustomerId
        {
            get
            {
                return this.senderCustomerIdField;
            }
            set
            {
                this.senderCustomerIdField = value;
            }
        }

        public long SenderUserId
        {
            get
            {
                return this.senderUserIdField;
            }
            set
            {
                this.senderUserIdField = value;
            }
        }

        public string SenderCustomerName
        {
            get
            {
                return this.senderCustomerNameField;
            }
            set
            {
                this.senderCustomerNameField = value;
            }
        }

        public string SenderUserName
        {
            get
            {
                return this.senderUserNameField;
            }
            set
            {
                this.senderUserNameField = value;
            }
        }

        public System.DateTime TimeOfSend
        {
            get
            {
                return this.timeOfSendField;
            }
            set
            {
                this.timeOfSendField = value;
            }
        }

        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }

        public long ReceiverCustomerId
        {
            get
            {
                return this.receiverCustomerIdField;
            }
            set
            {
                this.receiverCustomerIdField = value;
            }
        }

        public long ReceiverUserId
        {
            get
            {
                return this.receiverUserIdField;
            }
            set
            {
                this.receiverUserIdField = value;
            }
        }

        public string ReceiverCustomerName
        {
            get
            {
                return this.receiverCustomerNameField;
            }
            set
            {
                this.receiverCustomerNameField = value;
            }
        }

        public string ReceiverUserName
        {
            get
            {
                return this.receiverUserNameField;
            }
            set
            {
                this.receiverUserNameField = value;
            }
        }

        public bool IsReceived
        {
            get
            {
                return this.isReceivedField;
            }
            set
            {
                this.isReceivedField = value;
            }
        }

        public System.DateTime TimeOfReceive
        {
            get
            {
                return this.timeOfReceiveField;
            }
            set
            {
                this.timeOfReceiveField = value;
            }
        }
    }
}
