/*
 * Two ORM-mapped entities: platform users, whose CustomerName is joined from EnPFCustomer through
 * CustomerId, and regional divisions with a code and a full name.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 平台用户
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TPFUser", FieldDefaultPrefix = "F")]
    public class EnPFUser
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmJoinKey(JoinToEntity = typeof(EnPFCustomer))]
        public long CustomerId { get; set; }
        /// <summary>
        /// Takes its value from the CustomerName of the EnPFCustomer matched through CustomerId.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "CustomerId", JoinToPropertyName = "CustomerName")]
        public string CustomerName { get; set; }
        [OrmValue(Size = 40)]
        public string UserName { get; set; }
        [OrmValue]
        public bool IsAdmin { get; set; }

        public EnPFUser Clone()
        {
            // MemberwiseClone gives a shallow copy. The members here are strings and value types,
            // so editing the copy leaves the original unchanged.
            return this.MemberwiseClone() as EnPFUser;
        }
    }

    /// <summary>
    /// 行政区划
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TPFRegionalism", FieldDefaultPrefix = "F")]
    public class EnPFRegionalism
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue]
        public string Code { get; set; }
        [OrmValue]
        public string FullName { get; set; }
    }
}
