/*
 * Maps school accounts onto table TEMUser through ORM attributes, with F as the default field
 * prefix and AutoId as the key. It also defines a lighter customer record that carries only id,
 * name, kind and state.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 学校账号（客户与其操作人）；订单、访问、留言按 UserId 连接到本表取名称
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TEMUser", FieldDefaultPrefix = "F")]
    public class EnEMUser
    {
        [OrmPK]
        public long AutoId { get; set; }

        [OrmValue(Title = "学校名称", Size = 50)]
        public string CustomerName { get; set; }

        [OrmValue]
        public CustomerKind CustomerKind { get; set; }

        [OrmValue(Title = "学校电话", Size = 50)]
        public string CustomerTelephone { get; set; }

        [OrmValue(Title = "操作人名称", Size = 50)]
        public string UserName { get; set; }

        [OrmValue(Title = "操作人即时通讯号", Size = 50)]
        public string UserIMCode { get; set; }

        /// <summary>
        /// LoginId is the only property marked for indexing. It has the same 50-character size as
        /// the other text columns.
        /// </summary>
        [OrmValue(Title = "登录名", Size = 50, Index = true)]
        public string LoginId { get; set; }
    }

    /// <summary>
    /// 客户（登录与注册结果中返回）
    /// </summary>
    [Serializable]
    public class EnEMCustomer
    {
        public long AutoId { get; set; }
        public string CustomerName { get; set; }
        public CustomerKind CustomerKind { get; set; }
        public CustomerState CustomerState { get; set; }
    }
}
