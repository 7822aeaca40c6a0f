/*
 * Defines the client-side records exchanged with the service: customers, their users, messages
 * between schools, online users, administrative regions, customer change requests and a short
 * customer reference. Messages and online users mark their displayed properties with
 * GridBindColumn Title and Sequence values. Their id properties carry no such attribute. Clone on
 * customer and user gives a shallow copy.
 */
using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12Ssm.Model
{
    /// <summary>
    /// 客户（学校）
    /// </summary>
    public class EnEMCustomer
    {
        public long AutoId { get; set; }
        public string CustomerName { get; set; }
        public CustomerKind CustomerKind { get; set; }
        public string CustomerTelephone { get; set; }
        public string Contacter { get; set; }
        public string ContacterTelephone { get; set; }
        public string ContacterIMCode { get; set; }
        public CustomerState CustomerState { get; set; }

        /// <summary>
        /// A shallow copy is a full copy here, since every property is a value type, an enum or an
        /// immutable string.
        /// </summary>
        public EnEMCustomer Clone()
        {
            return (EnEMCustomer)MemberwiseClone();
        }
    }

    /// <summary>
    /// 客户的用户（操作员）
    /// </summary>
    public class EnEMUser
    {
        public long AutoId { get; set; }
        public long CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string EmployeeName { get; set; }
        public bool IsAdmin { get; set; }
        public UserState UserState { get; set; }
        public string LoginId { get; set; }

        public EnEMUser Clone()
        {
            return (EnEMUser)MemberwiseClone();
        }
    }

    /// <summary>
    /// 学校间（及与厂商客服）的消息；UserId 为 0 的一方是厂商客服
    /// </summary>
    public class EnEMMessage
    {
        public long AutoId { get; set; }
        public long SenderCustomerId { get; set; }
        public long SenderUserId { get; set; }
        /// <summary>
        /// Content gets Sequence 8, so it comes after the receiver columns numbered 4 to 7; it is
        /// also the only column given an explicit Width.
        /// </summary>
        [GridBindColumn(Title = "发送学校", Sequence = 1)]
        public string SenderCustomerName { get; set; }
        [GridBindColumn(Title = "发送人", Sequence = 2)]
        public string SenderUserName { get; set; }
        [GridBindColumn(Title = "发送时间", Sequence = 3)]
        public DateTime TimeOfSend { get; set; }
        [GridBindColumn(Title = "内容", Width = 300, Sequence = 8)]
        public string Content { get; set; }
        public long ReceiverCustomerId { get; set; }
        public long ReceiverUserId { get; set; }
        [GridBindColumn(Title = "接收学校", Sequence = 4)]
        public string ReceiverCustomerName { get; set; }
        [GridBindColumn(Title = "接收人", Sequence = 5)]
        public string ReceiverUserName { get; set; }
        [GridBindColumn(Title = "已接收", Sequence = 6)]
        public bool IsReceived { get; set; }
        [GridBindColumn(Title = "接收时间", Sequence = 7)]
        public DateTime TimeOfReceive { get; set; }
    }

    /// <summary>
    /// 在线用户
    /// </summary>
    public class EnOnlineUser
    {
        /// <summary>
        /// 厂商客服（UserId、CustomerId 为 0），每次取得一个新对象
        /// </summary>
        public static EnOnlineUser TSAdmin
        {
            // A fresh instance is built on every get, so a caller can modify the returned object
            // without affecting later reads.
            get { return new EnOnlineUser { CustomerName = "示例科技", EmployeeName = "客服" }; }
        }

        public long CustomerId { get; set; }
        public long UserId { get; set; }
        [GridBindColumn(Title = "学校名称", Sequence = 1)]
        public string CustomerName { get; set; }
        /// <summary>
        /// Unlike its neighbours, CustomerKind carries no GridBindColumn attribute.
        /// </summary>
        public CustomerKind CustomerKind { get; set; }
        [GridBindColumn(Title = "地区", Sequence = 2)]
        public string RegionalismName { get; set; }
        [GridBindColumn(Title = "用户", Sequence = 3)]
        public string EmployeeName { get; set; }
        [GridBindColumn(Title = "管理员", Sequence = 4)]
        public bool IsAdmin { get; set; }
        [GridBindColumn(Title = "登录时间", Sequence = 5)]
        public DateTime TimeOfLastLogin { get; set; }
        [GridBindColumn(Title = "客户端版本", Sequence = 6)]
        public string ClientAppVersion { get; set; }
    }

    /// <summary>
    /// 行政区：Code 每级两位，上级为去掉末两位的代码
    /// </summary>
    public class EnRegionalism
    {
        public long AutoId { get; set; }
        /// <summary>
        /// Example of the two-digit rule: a code of 320105 has the parent 3201, whose own parent is
        /// 32.
        /// </summary>
        public string Code { get; set; }
        public long Level { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// 客户信息修改请求（等待厂商管理员处理）
    /// </summary>
    public class EnEMCustomerMR
    {
        /// <summary>
        /// CustomerId identifies the customer the request is for. The remaining fields mirror the
        /// editable contact fields of EnEMCustomer, plus a free-text Remark.
        /// </summary>
        public long CustomerId { get; set; }
        public string CustomerName { get; set; }
        public CustomerKind CustomerKind { get; set; }
        public string CustomerTelephone { get; set; }
        public string Contacter { get; set; }
        public string ContacterTelephone { get; set; }
        public string ContacterIMCode { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 另一客户的 Id 与名称
    /// </summary>
    public class DtOtherCustomerInfo
    {
        /// <summary>
        /// Returned by GetOtherCustomerInfo when looking up another customer by name.
        /// </summary>
        public long AutoId { get; set; }
        public string CustomerName { get; set; }
    }
}
