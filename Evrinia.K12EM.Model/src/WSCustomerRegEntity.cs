using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 注册的客户和用户信息。
    /// </summary>
    public class WSCustomerRegEntity
    {
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public CustomerKind CustomerKind { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string CustomerTelephone { get; set; }
        /// <summary>
        /// 客户的联系人
        /// </summary>
        public string Contacter { get; set; }
        /// <summary>
        /// 联系人的聊天工具联系方式，如QQ等。
        /// </summary>
        public string ContacterIMCode { get; set; }
        /// <summary>
        /// 联系人的电话
        /// </summary>
        public string ContacterTelephone { get; set; }
        /// <summary>
        /// 管理员账号注册备注
        /// </summary>
        public string RegisterNote { get; set; }
        /// <summary>
        /// 管理员登陆账号
        /// </summary>
        public string AdminLoginId { get; set; }
        /// <summary>
        /// 管理员账号登陆密码
        /// </summary>
        public string AdminPassword { get; set; }
    }
}
