/*
 * Shared enums for customer, user, employee, update, order, login, school-type and invoice states,
 * most values tagged with a Description attribute holding their display text. Two small interfaces
 * sit beside them: one exposes an entity's own id and its customer id, the other turns an IP
 * string into an address string.
 */
using System;
using System.ComponentModel;

namespace Evrinia.K12EM.Model
{
    public enum CustomerState
    {
        [Description("空")]
        IsNoChecked = 0,
        [Description("系统客户")]
        IsSystem = 1,
        [Description("试用")]
        IsTrial = 2,
        [Description("免费")]
        IsFree = 3,
        [Description("正式")]
        IsFormal = 4,
        [Description("链接免费")]
        IsFree4Link = 5
    }

    public enum UserState
    {
        [Description("无效")]
        Invalid = 0,
        [Description("正常")]
        IsNormal = 1,

        [Description("禁用")]
        IsDisable = 2
    }

    public enum EmployeeState
    {
        [Description("无效")]
        Invalid = 0,
        [Description("在职")]
        IsNormal = 1
    }

    /// <summary>
    /// 更新
    /// </summary>
    public enum UpdateState
    {
        /// <summary>
        /// Unlike the other enums here, these members carry no Description attribute.
        /// </summary>
        Non = 0,
        IsMust = 1,//必须
        Suggest = 2 //  建议
    }

    public enum OrderKind
    {
        [Description("无效")]
        invalid = 0,
        [Description("付费订单")]
        Formal=1,
        [Description("免费订单")]
        Free = 2,
        [Description("链接免费")]
        Free4Link = 3,
        [Description("冲值卡")]
        PaymentCard = 4,
    }

    /// <summary>
    /// 登录类别
    /// </summary>
    public enum LoginKind
    {
        [Description("本地安装")]
        WinApp =0,
        [Description("重新连接")]
        ReLink = 1,
        [Description("Web")]
        WebApp,
    }

    public enum CustomerKind
    {
        [Description("未知")]
        Unknown=0,
        [Description("小学")]
        K1to6,
        [Description("初中")]
        K7to9,
        [Description("高中")]
        K10to12,
        [Description("小学及初中")]
        K1to9,
        [Description("完中")]
        K7to12,
        [Description("职业教育")]
        TechnicalSchool,
        [Description("大学")]
        University,
        [Description("其他")]
        OtherKind,
    }

    
    public enum BillState
    {
        [Description("无")]
        None = 0,
        [Description("待开票")]
        Working = 1,
        [Description("开票完成")]
        Complete = 2,
    }

    public interface ICstmEntity
    {
        Int64 AutoId { get; }
        Int64 CustomerId { get; }
    }
    public interface IIpToAddress
    {
        string GetAddress(string ip);
    }
}
