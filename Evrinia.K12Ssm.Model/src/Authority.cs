/*
 * Defines permission ids as int constants grouped in nested classes, each labelled by a ConstNode
 * attribute, and resolves an id or a group's Type to its label through ConstTree<Authority>.
 */
using System;
using TorsaRen.Framework;

namespace Evrinia.K12Ssm.Model
{
    [ConstNode(Text = "权限")]
    public class Authority
    {
         public static string GetNodeText(int authorityId)
        {
            // Only the int is passed, so every permission id must stay unique across all nested
            // groups for the lookup to find one node.
            return TorsaRen.Framework.ConstTree<Authority>.GetTreeNode(authorityId).Value.Text;
        }
        public static string GetNodeText(Type type)
        {
            return TorsaRen.Framework.ConstTree<Authority>.GetTreeNode(type).Value.Text;
        }

        [ConstNode(Text = "主数据管理", Sequence = 10)]
        public class MainDataMng
        {
            [ConstNode(Text = "员工信息管理")]
            public const int EmployeeInfoMng = 1001;
        }

        [ConstNode(Text = "系统管理", Sequence = 99)]
        public class SystemMng
        {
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
}
