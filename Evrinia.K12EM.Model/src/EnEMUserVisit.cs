/*
 * A visit record for a user, mapped to TEMUserVisit. It follows the same join pattern as
 * EnEMOrder: UserId leads to an EnEMUser and ManagerId leads to an EnTSUser. The OrmJoinValue
 * properties each take one property from the record behind the key they name. The visit itself is
 * described by a time, a way, a result and a brief.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12EM.Model
{
    [Serializable]
    [OrmEntity(TableName = "TEMUserVisit", FieldDefaultPrefix = "F")]
    public class EnEMUserVisit
    {
        [OrmPK]
        public long AutoId { get; set; }

        [OrmJoinKey(JoinToEntity = typeof(Model.EnEMUser), Index = true)]
        public long UserId { get; set; }

        [OrmJoinValue(JoinKeyPropertyName = "UserId", JoinToPropertyName = "CustomerName", Title = "学校名称")]
        public string CustomerName { get; set; }

        [OrmJoinValue(JoinKeyPropertyName = "UserId", JoinToPropertyName = "UserName", Title = "操作人名称")]
        public string UserName { get; set; }

        [OrmJoinValue(JoinKeyPropertyName = "UserId", JoinToPropertyName = "LoginId", Title = "操作人登录名")]
        public string UserLoginId { get; set; }

        [OrmJoinKey(JoinToEntity = typeof(Model.EnTSUser))]
        public long ManagerId { get; set; }

        [OrmJoinValue(JoinKeyPropertyName = "ManagerId", JoinToPropertyName = "UserName", Title = "业务员")]
        public string ManagerName { get; set; }

        /// <summary>
        /// TimeOfVisit is the only own value here marked Index.
        /// </summary>
        [OrmValue(Title = "访问时间", Index = true)]
        public DateTime TimeOfVisit { get; set; }

        /// <summary>
        /// WayOfVisit and Result are free text declared without a Size, while Content sets Size to
        /// 500.
        /// </summary>
        [OrmValue(Title = "访问方式")]
        public string WayOfVisit { get; set; }

        [OrmValue(Title = "访问结果")]
        public string Result { get; set; }

        [OrmValue(Title = "简报", Size = 500)]
        public string Content { get; set; }
    }
}
