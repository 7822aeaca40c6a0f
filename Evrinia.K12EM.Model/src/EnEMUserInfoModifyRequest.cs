/*
 * A request to change a user's school and operator contact details, mapped to
 * TEMUserInfoModifyRequest. It holds its own text copies of those details. IsChecked records
 * whether the request has been reviewed.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12EM.Model
{
    [Serializable]
    [OrmEntity(TableName = "TEMUserInfoModifyRequest", FieldDefaultPrefix = "F")]
    public class EnEMUserInfoModifyRequest
    {
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// This is an indexed plain value, not an OrmJoinKey like UserId in the other entities.
        /// Because of that, no joined values are declared from it.
        /// </summary>
        [OrmValue(Index = true)]
        public long UserId { get; set; }

        [OrmValue(Title = "已审核")]
        public bool IsChecked { get; set; }

        [OrmValue(Title = "学校名称", Size = 50, ValueKind = OrmValueKind.TextLarge)]
        public string CustomerName { get; set; }

        /// <summary>
        /// CustomerKind is stored without a title, unlike the text fields around it.
        /// </summary>
        [OrmValue]
        public CustomerKind CustomerKind { get; set; }

        [OrmValue(Title = "学校电话", Size = 50, ValueKind = OrmValueKind.TextLarge)]
        public string CustomerTelephone { get; set; }

        [OrmValue(Title = "操作人名称", Size = 50, ValueKind = OrmValueKind.TextLarge)]
        public string UserName { get; set; }


        [OrmValue(Title = "操作人电话", Size = 50, ValueKind = OrmValueKind.TextLarge)]
        public string UserTelephone { get; set; }

        [OrmValue(Title = "操作人即时通讯号", Size = 50, ValueKind = OrmValueKind.TextLarge)]
        public string UserIMCode { get; set; }

        [OrmValue(Title = "备注", Size = 200, ValueKind = OrmValueKind.TextLarge)]
        public string Remark { get; set; }
    }
}
