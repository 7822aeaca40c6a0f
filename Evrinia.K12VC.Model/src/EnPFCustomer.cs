using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 机构信息
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TPFCustomer", FieldDefaultPrefix = "F")]
    public class EnPFCustomer
    {
        /// <summary>
        /// Id，主键
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 代理商Id
        /// </summary>
        [OrmValue]
        public long AgencyId { get; set; }

        /// <summary>
        /// 机构Clientkey，与机构Id一样，应用程序中使用此值来区分机构
        /// 采用加密形式
        /// </summary>
        [OrmValue]
        public string CustomerAppAccessKey { get; set; }

        /// <summary>
        /// 注册日期
        /// </summary>
        [OrmValue(Index = true)]
        public DateTime TimeOfRegister { get; set; }
        /// <summary>
        /// 机构名称 50
        /// </summary>
        [OrmValue(Size=50,InterdictNull=true)]
        public String CustomerName { get; set; }

        /// <summary>
        /// 机构类型
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public CustomerKind CustomerKind { get; set; }

        /// <summary>
        /// 机构所属区域Code
        /// </summary>
        [OrmJoinKey(JoinToEntity = typeof(EnPFRegionalism))]
        public long RegionalismId { get; set; }

        /// <summary>
        /// 区域Code
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "RegionalismId", JoinToPropertyName = "Code")]
        public string RegionalismCode { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "RegionalismId", JoinToPropertyName = "FullName")]
        public string RegionalismName { get; set; }


        /// <summary>
        /// 业务员
        /// </summary>
        [OrmValue]
        public long SalesId { get; set; }

        /// <summary>
        /// 机构电话
        /// </summary>
        [OrmValue(Size = 50)]
        public String CustomerTelephone { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        [OrmValue(Size = 50)]
        public String Contacter { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        [OrmValue(Size = 50)]
        public String ContacterTelephone { get; set; }


        /// <summary>
        /// 联系即时IM代号
        /// </summary>
        [OrmValue(Size=50)]
        public String ContacterIMCode { get; set; }

        /// <summary>
        /// 注册备注
        /// </summary>
        [OrmValue(Size = 200)]
        public String RegisterNote { get; set; }

        /// <summary>
        /// 机构状态
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public CustomerState CustomerState { get; set; }

        /// <summary>
        /// 免费试用的链接
        /// </summary>
        [OrmValue(Size = 200)]
        public String Free4LinkUrl { get; set; }

        /// <summary>
        /// 机构授权是否过期
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public bool IsTrialEnd { get; set; }

        /// <summary>
        /// 机构是否锁定
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public bool IsLocked { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        [OrmValue(ValueKind=OrmValueKind.UTCTime)]
        public DateTime Expire { get; set; }

        /// <summary>
        /// 最大教师数
        /// </summary>
        [OrmValue]
        public int MaxTeacherCount { get; set; }

        /// <summary>
        /// 下发作业
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public bool IsToFocus { get; set; }

        /// <summary>
        /// 技术支持备注
        /// </summary>
        [OrmValue(Size = 200)]
        public String TSRemark { get; set; }


        /// <summary>
        /// 上次登录时间
        /// </summary>
        [OrmValue]
        public DateTime LastLoginTime { get; set; }
        /// <summary>
        /// 上次登录者
        /// </summary>
        [OrmValue]
        public string LastLoginId { get; set; }
        /// <summary>
        /// 上次登录者客户端。带版本
        /// </summary>
        [OrmValue]
        public string LastLoginClientApp { get; set; }

        /// <summary>
        /// 活跃天数。用于连续登录统计
        /// </summary>
        [OrmValue]
        public int ActiveDays { get; set; }

        /// <summary>
        /// A shallow copy made with MemberwiseClone. Every property is a value type, an enum or a
        /// string, so editing the copy's properties does not change the original. Join-filled
        /// values such as RegionalismCode and RegionalismName are copied as they stand.
        /// </summary>
        public EnPFCustomer Clone()
        {
            return this.MemberwiseClone() as EnPFCustomer;
        }
    }
}
