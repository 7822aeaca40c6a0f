/*
 * Defines ORM entity classes for platform records: a daily count of active customers, a
 * registration of a customer's campus video use with contact details and a review flag, and a
 * message between a sending and a receiving customer and user. Each class is bound by OrmEntity to
 * its table with the "F" field prefix and keys rows by an AutoId marked OrmPK. Columns carry
 * display Titles, and some declare Size, Index or InterdictNull. Only the registration and message
 * classes are Serializable and offer a shallow Clone.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    #region 活跃用户统计

    /// <summary>
    /// 每日活跃用户统计
    /// </summary>
    [OrmEntity(TableName = "TPFCustomerActiveCount", FieldDefaultPrefix = "F")]
    public class EnPFCustomerActiveCount
    {
        /// <summary>
        /// This class holds no customer id, so each row is only a date and a count. It has no
        /// Serializable attribute and no Clone, unlike the other two classes here.
        /// </summary>
        private long fAutoId;

        /// <summary>
        /// 自动ID
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until set. Nothing here strips the time part, so two
        /// values on the same day with different times are different values.
        /// </summary>
        private DateTime fDate;

        /// <summary>
        /// 日期
        /// </summary>
        [OrmValue(Title = "日期")]
        public DateTime Date
        {
            get { return fDate; }
            set { fDate = value; }
        }

        /// <summary>
        /// A plain int, starting at 0 for a new instance and capped at int.MaxValue.
        /// </summary>
        private int fActiveCustomerCount;

        /// <summary>
        /// 活跃用户数量
        /// </summary>
        [OrmValue(Title = "活跃客户数")]
        public int ActiveCustomerCount
        {
            get { return fActiveCustomerCount; }
            set { fActiveCustomerCount = value; }
        }
    }
    #endregion

    #region 我的校园视频使用登记表

    /// <summary>
    /// 我的校园视频使用登记表
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TPFCustomerMR", FieldDefaultPrefix = "F")]
    public class EnPFCustomerMR : ICstmEntity
    {
        private long fAutoId;
        /// <summary>
        /// 自动ID
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }
        /// <summary>
        /// Indexed and defaulting to 0. This is the customer id that ties the registration to its
        /// customer, alongside the ICstmEntity interface.
        /// </summary>
        private Int64 fCustomerId = 0;
        [OrmValue(Index = true)]
        public Int64 CustomerId
        {
            get { return fCustomerId; }
            set { fCustomerId = value; }
        }

        private DateTime fTimeOfCommit;
        /// <summary>
        /// 提交的时间
        /// </summary>
        [OrmValue(Title = "提交的时间")]
        public DateTime TimeOfCommit
        {
            get { return fTimeOfCommit; }
            set { fTimeOfCommit = value; }
        }

        /// <summary>
        /// InterdictNull is set on this bool column. A new registration starts with false until a
        /// caller sets it.
        /// </summary>
        private bool fIsChecked;
        /// <summary>
        /// 已审核
        /// </summary>
        [OrmValue(Title = "已审核", InterdictNull = true)]
        public bool IsChecked
        {
            get { return fIsChecked; }
            set { fIsChecked = value; }
        }

        /// <summary>
        /// Size = 50 is declared only in the attribute. This class does no length check, so longer
        /// values reach the ORM unchanged.
        /// </summary>
        private string fCustomerName;
        /// <summary>
        /// 学校名称
        /// </summary>
        [OrmValue(Title = "学校名称", Size = 50)]
        public string CustomerName
        {
            get { return fCustomerName; }
            set { fCustomerName = value; }
        }

        /// <summary>
        /// An enum column with no Title, which starts at the enum's zero value when not assigned.
        /// </summary>
        private CustomerKind fCustomerKind;
        /// <summary>
        /// 学校种类
        /// </summary>
        [OrmValue]
        public CustomerKind CustomerKind
        {
            get { return fCustomerKind; }
            set { fCustomerKind = value; }
        }

        private string fCustomerTelephone;
        /// <summary>
        /// 学校电话
        /// </summary>
        [OrmValue(Title = "学校电话", Size = 50)]
        public string CustomerTelephone
        {
            get { return fCustomerTelephone; }
            set { fCustomerTelephone = value; }
        }

        private string fContacter;
        /// <summary>
        /// 联系人
        /// </summary>
        [OrmValue(Title = "管理员姓名", Size = 50)]
        public string Contacter
        {
            get { return fContacter; }
            set { fContacter = value; }
        }

        private string fContacterTelephone;
        /// <summary>
        /// 联系人电话
        /// </summary>
        [OrmValue(Title = "管理员电话", Size = 50)]
        public string ContacterTelephone
        {
            get { return fContacterTelephone; }
            set { fContacterTelephone = value; }
        }

        /// <summary>
        /// The Title labels this column as the administrator's QQ. It shares the Size = 50 limit
        /// with the other contact fields.
        /// </summary>
        private string fContacterIMCode;
        /// <summary>
        /// 联系人QQ
        /// </summary>
        [OrmValue(Title = "管理员QQ", Size = 50)]
        public string ContacterIMCode
        {
            get { return fContacterIMCode; }
            set { fContacterIMCode = value; }
        }

        /// <summary>
        /// Size = 200 is the largest limit in this class. As with the other strings, nothing here
        /// enforces it.
        /// </summary>
        private string fRemark;
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue(Title = "备注", Size = 200)]
        public string Remark
        {
            get { return fRemark; }
            set { fRemark = value; }
        }

        /// <summary>
        /// Every field is a value type, an enum or an immutable string, so this shallow copy can be
        /// changed without affecting the original.
        /// </summary>
        public EnPFCustomerMR Clone()
        {
            return this.MemberwiseClone() as EnPFCustomerMR;
        }
    }
    #endregion
    #region 消息

    /// <summary>
    /// Each side of a message is held as a customer id, user id, customer name and user name.
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TPFMessage", FieldDefaultPrefix = "F")]
    public class EnPFMessage
    {
        private long fAutoId;
        /// <summary>
        /// 自动ID
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }
        /// <summary>
        /// Index and InterdictNull are both set, and the value defaults to 0. The receiver's
        /// customer id below uses the same pair of settings.
        /// </summary>
        private Int64 fSenderCustomerId = 0;
        [OrmValue(Index = true, InterdictNull = true)]
        public Int64 SenderCustomerId
        {
            get { return fSenderCustomerId; }
            set { fSenderCustomerId = value; }
        }
        private Int64 fSenderUserId = 0;
        [OrmValue(InterdictNull = true)]
        public Int64 SenderUserId
        {
            get { return fSenderUserId; }
            set { fSenderUserId = value; }
        }

        /// <summary>
        /// Stored as plain values, not through OrmJoinValue like OwnerName on the meeting entity.
        /// They keep whatever text was written with the message.
        /// </summary>
        private string fSenderCustomerName;

        /// <summary>
        /// 发送学校
        /// </summary>
        [OrmValue(Title = "发送学校")]
        public string SenderCustomerName
        {
            get { return fSenderCustomerName; }
            set { fSenderCustomerName = value; }
        }

        private string fSenderUserName;
        /// <summary>
        /// 发送人
        /// </summary>
        [OrmValue(Title = "发送人")]
        public string SenderUserName
        {
            get { return fSenderUserName; }
            set { fSenderUserName = value; }
        }

        /// <summary>
        /// The one DateTime column here declared with Index = true.
        /// </summary>
        private DateTime fTimeOfSend;

        /// <summary>
        /// 发送的时间
        /// </summary>
        [OrmValue(Title = "发送的时间", Index = true)]
        public DateTime TimeOfSend
        {
            get { return fTimeOfSend; }
            set { fTimeOfSend = value; }
        }

        /// <summary>
        /// Size = 500 is declared in the attribute. This class does not truncate or check the
        /// length of the content.
        /// </summary>
        private string fContent;
        /// <summary>
        /// 消息内容
        /// </summary>
        [OrmValue(Size = 500, Title = "消息内容")]
        public string Content
        {
            get { return fContent; }
            set { fContent = value; }
        }

        private Int64 fReceiverCustomerId = 0;
        [OrmValue(Index = true, InterdictNull = true)]
        public Int64 ReceiverCustomerId
        {
            get { return fReceiverCustomerId; }
            set { fReceiverCustomerId = value; }
        }
        private Int64 fReceiverUserId = 0;
        [OrmValue(InterdictNull = true)]
        public Int64 ReceiverUserId
        {
            get { return fReceiverUserId; }
            set { fReceiverUserId = value; }
        }

        private string fReceiverCustomerName;

        /// <summary>
        /// 接收学校
        /// </summary>
        [OrmValue(Title = "接收学校")]
        public string ReceiverCustomerName
        {
            get { return fReceiverCustomerName; }
            set { fReceiverCustomerName = value; }
        }

        private string fReceiverUserName;
        /// <summary>
        /// 接收人
        /// </summary>
        [OrmValue(Title = "接收人")]
        public string ReceiverUserName
        {
            get { return fReceiverUserName; }
            set { fReceiverUserName = value; }
        }

        /// <summary>
        /// Nothing in this class keeps IsReceived and TimeOfReceive in step. A message saved
        /// without setting either has false and DateTime.MinValue.
        /// </summary>
        private bool fIsReceived;
        /// <summary>
        /// 已接收
        /// </summary>
        [OrmValue(Title = "已接收", InterdictNull = true)]
        public bool IsReceived
        {
            get { return fIsReceived; }
            set { fIsReceived = value; }
        }

        private DateTime fTimeOfReceive;

        /// <summary>
        /// 接收的时间
        /// </summary>
        [OrmValue(Title = "接收的时间")]
        public DateTime TimeOfReceive
        {
            get { return fTimeOfReceive; }
            set { fTimeOfReceive = value; }
        }

        /// <summary>
        /// A shallow copy that shares only immutable strings with the original, so sender and
        /// receiver fields on the clone can be changed on their own.
        /// </summary>
        public EnPFMessage Clone()
        {
            return this.MemberwiseClone() as EnPFMessage;
        }
    }
    #endregion
}
