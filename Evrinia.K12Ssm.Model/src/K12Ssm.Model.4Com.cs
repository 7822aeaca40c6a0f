/*
 * Declares the status, category, update and login-kind enums used by the model. Every enum except
 * UpdateState labels each member with a Description text for display.
 */
using System.ComponentModel;

namespace Evrinia.K12Ssm.Model
{
    /// <summary>
    /// 客户（学校）状态；服务端按名称传送
    /// </summary>
    public enum CustomerState
    {
        [Description("正式")]
        Formal = 0,
        [Description("试用")]
        TryOut = 1,
        /// <summary>
        /// XML serialization of enums uses member names, and the proxy enums use these same names.
        /// Renaming a member on either side therefore breaks the mapping.
        /// </summary>
        [Description("高级客户")]
        高级客户 = 2,
        [Description("数据托管")]
        TossData = 3,
        [Description("禁用")]
        Disable = 4,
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

    /// <summary>
    /// 客户类别：界面按下拉项的位置与值互转，值须从 0 连续
    /// </summary>
    public enum CustomerKind
    {
        [Description("未知")]
        Unknown = 0,
        /// <summary>
        /// The members after Unknown take the implicit values 1 to 8 in declaration order.
        /// Inserting one in the middle shifts every later value and every dropdown position.
        /// </summary>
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

    /// <summary>
    /// 更新
    /// </summary>
    public enum UpdateState
    {
        Non = 0,
        IsMust = 1,//必须
        Suggest = 2 //  建议
    }

    /// <summary>
    /// 登录类别
    /// </summary>
    public enum LoginKind
    {
        [Description("一般登录")]
        General = 0,
        [Description("连接服务器")]
        连接服务器 = 1,
    }
}
