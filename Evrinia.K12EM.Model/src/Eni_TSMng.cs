/*
 * Declares two constant trees of int ids with display texts. Authority holds permission ids
 * grouped into MainDataMng and SystemMng, and EventId_TSMng holds system-management event ids
 * grouped by area. Each constant and group class carries a ConstNode attribute whose Text is its
 * label. The static GetNodeText helpers pass an id or a group type to ConstTree<T>.GetTreeNode and
 * read Value.Text from the node it returns, so a label is found from the constant's value alone.
 */
using System;
using TorsaRen.Framework;

namespace Evrinia.K12EM.Model {
    [ConstNode(Text = "权限")]
    public class Authority {
        /// <summary>
        /// 得到树节点对应的文本
        /// </summary>
        /// <param name="authorityId">权限Id</param>
        public static string GetNodeText(int authorityId) {
            // Passing SystemMng.ProclamationMng (9902) returns the Text of its ConstNode
            // attribute.
            return ConstTree<Authority>.GetTreeNode(authorityId).Value.Text;
        }
        /// <summary>
        /// 得到树节点对应的文本
        /// </summary>
        /// <param name="type">权限类</param>
        public static string GetNodeText(Type type) {
            // This overload looks up a group class instead of an id, so
            // typeof(Authority.SystemMng) returns the label set on SystemMng.
            return ConstTree<Authority>.GetTreeNode(type).Value.Text;
        }
        /// <summary>
        /// Sequence orders the groups, 10 for MainDataMng and 99 for SystemMng. The ids in each
        /// group begin with those same two digits, as in 1001 and 9901.
        /// </summary>
        [ConstNode(Text = "主数据管理", Sequence = 10)]
        public class MainDataMng {
            [ConstNode(Text = "员工信息管理")]
            public const int EmployeeInfoMng = 1001;
        }
        [ConstNode(Text = "系统管理", Sequence = 99)]
        public class SystemMng {
            [ConstNode(Text = "用户与权限管理")]
            public const int UserAndAuthMng = 9901;
            [ConstNode(Text = "公告管理")]

            public const int ProclamationMng = 9902;
            [ConstNode(Text = "学校间消息管理")]

            public const int MessageMng = 9903;
            [ConstNode(Text = "日志查看")]

            public const int LogView = 9999;
        }
    }

    [ConstNode(Text = "系统管理事件")]
    public class EventId_TSMng {
        /// <summary>
        /// 得到树节点对应的文本
        /// </summary>
        /// <param name="eventId">事件Id</param>
        public static string GetNodeText(int eventId) {
            // This resolves against EventId_TSMng's own tree. Logout is 1001, the same value as
            // Authority.MainDataMng.EmployeeInfoMng, so an id names a single node only together
            // with the tree type it is looked up in.
            return ConstTree<EventId_TSMng>.GetTreeNode(eventId).Value.Text;
        }
        [ConstNode(Text = "登录")]
        public const int Login = 1000;
        [ConstNode(Text = "登出")]
        public const int Logout = 1001;
        /// <summary>
        /// The nested classes group events by area, and the thousands digit follows the group: 1xxx
        /// for login and agency access, 2xxx for customer, 3xxx for user, 4xxx for order and 5xxx
        /// for data.
        /// </summary>
        public static class Agency {
            [ConstNode(Text = "非法访问")]
            public const int AccessError = 1010;
            [ConstNode(Text = "Agency登录")]
            public const int AgencyLogin = 1011;
            [ConstNode(Text = "Agency登出")]
            public const int AgencyLogout = 1012;
        }
        public static class Customer {
            [ConstNode(Text = "更新客户名")]
            public const int UpdateCustomerName = 2001;
            [ConstNode(Text = "更新客户信息")]
            public const int UpdateCustomerInfo = 2002;
            [ConstNode(Text = "更新试用结束与客户锁定状态")]
            public const int UpdateCustomerTrialEndAndLocked = 2003;
            [ConstNode(Text = "更新关注状态与备注")]
            public const int UpdateCustomerFocusAndRemark = 2004;
            [ConstNode(Text = "处理用户信息修改请求")]
            public const int OperationCustomerInfoModifyRequest = 2005;
            [ConstNode(Text = "修改客户账户信息")]
            public const int UpdateCustomerAccount = 2006;
            /// <summary>
            /// DeleteCustomer jumps to 2099, which keeps it at the end of the 20xx range, apart
            /// from the 2001–2006 update ids.
            /// </summary>
            [ConstNode(Text = "删除客户")]
            public const int DeleteCustomer = 2099;
        }
        public static class User {
            [ConstNode(Text = "重设用户口令")]
            public const int ReSetUserPassword = 3001;
            [ConstNode(Text = "重设用户登录名")]
            public const int ReSetUserLoginId = 3002;
            [ConstNode(Text = "删除用户")]
            public const int DeleteUser = 3003;
        }
        public static class Order {
            [ConstNode(Text = "新增订单")]
            public const int AddOrder = 4001;
            [ConstNode(Text = "追加订单教师数")]
            public const int AppendOrder = 4002;
            [ConstNode(Text = "更新订单备注")]
            public const int UpdateOrderRemark = 4003;
            [ConstNode(Text = "更新订单发票信息")]
            public const int UpdateOrderBillInfo = 4004;
            [ConstNode(Text = "修改订单信息")]
            public const int UpdateOrderInfo = 4005;
            [ConstNode(Text = "删除订单")]
            public const int DeleteOrder = 4006;
        }
        public static class Data {
            [ConstNode(Text = "删除排课方案")]
            public const int DeleteSolution = 5001;
        }
    }
}
