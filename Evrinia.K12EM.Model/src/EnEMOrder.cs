/*
 * An order for a user, mapped by attributes to table TEMOrder, with its key in AutoId. UserId
 * joins to an EnEMUser and ManagerId joins to an EnTSUser. Each OrmJoinValue property names which
 * of those two keys it follows and which property of the joined record it takes. Kind holds the
 * order type, and KindTxt turns it into display text.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12EM.Model
{
    [Serializable]
    [OrmEntity(TableName = "TEMOrder", FieldDefaultPrefix = "F")]
    public class EnEMOrder 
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

        [OrmValue]
        public OrderKind Kind { get; set; }

        /// <summary>
        /// This property is get-only and has a grid column attribute but no Orm attribute. Its text
        /// comes from the GetDescription extension applied to Kind, so it changes whenever Kind is
        /// set.
        /// </summary>
        [GridBindColumn(Title="订单类型")]
        public string KindTxt
        {
            get { return Kind.GetDescription(); }
        }

        [OrmValue(Title = "订单时间")]
        public DateTime OrderTime { get; set; }

        [OrmValue(Title = "点数")]
        public int point { get; set; }

        [OrmValue(Title = "最大教师数")]
        public int TeacherCount { get; set; }

        /// <summary>
        /// Unlike OrderTime, StartTime and OverTime are declared with ValueKind Date.
        /// </summary>
        [OrmValue(Title = "开始日期", ValueKind = OrmValueKind.Date)]
        public DateTime StartTime { get; set; }

        [OrmValue(Title = "结束日期", ValueKind = OrmValueKind.Date)]
        public DateTime OverTime { get; set; }

        [OrmValue(Title = "备注", Size = 500)]
        public string Remark { get; set; }
    }
}
