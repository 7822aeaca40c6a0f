/*
 * Flattens an EnEMUser into display values for a grid row, with each GridBindColumn title
 * labelling a column; the customer kind is stored as an enum and only turned into text when
 * KindTxt is read.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12EM.Model
{
    public class ViewEMUser
    {
        public ViewEMUser() { }

        /// <summary>
        /// Copies the values once, so later changes to the source user do not show here; a null
        /// user throws when its first field is read.
        /// </summary>
        public ViewEMUser(EnEMUser user)
        {
            CustomerName = user.CustomerName;
            CustomerTelephone = user.CustomerTelephone;
            UserName = user.UserName;
            UserIMCode = user.UserIMCode;
            LoginId = user.LoginId;
            Kind = user.CustomerKind;
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        [GridBindColumn(Title = "学校名称")]
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户电话
        /// </summary>
        [GridBindColumn(Title = "学校电话")]
        public string CustomerTelephone { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        [GridBindColumn(Title = "操作人名称")]
        public string UserName { get; set; }

        /// <summary>
        /// 操作人即时通讯号
        /// </summary>
        [GridBindColumn(Title = "操作人即时通讯号")]
        public string UserIMCode { get; set; }

        /// <summary>
        /// 登录名
        /// </summary>
        [GridBindColumn(Title = "操作人登录名")]
        public string LoginId { get; set; }
                
        /// <summary>
        /// Holds the raw enum; the KindTxt column below renders it.
        /// </summary>
        public CustomerKind Kind { get; set; }

        [GridBindColumn(Title = "学校类型")]
        public string KindTxt
        {
            get
            {
                // Computed on every read, so it follows any later change to Kind.
                return Kind.GetDescription();
            }
        }
    }
}
