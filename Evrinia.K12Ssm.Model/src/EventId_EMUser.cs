/*
 * Defines user event ids as int constants grouped by area in nested static classes, with a
 * ConstNode label on each constant, and turns an id back into its label through
 * ConstTree<EventId_EMUser>. Unlike Authority, lookup here is by id only, with no Type overload
 * for the groups.
 */
using TorsaRen.Framework;

namespace Evrinia.K12Ssm.Model
{
    [ConstNode(Text = "用户事件")]
    public class EventId_EMUser
    {

        public static string GetNodeText(int eventId)
        {
            // The id is the sole key, so values must stay unique across every nested class; names
            // repeat (Login is 1002, 9102 and 9903) but ids do not. The type argument differs from
            // Authority's, so ids such as 1001 or 9901 that permissions also use are resolved
            // through a distinct generic type.
            return TorsaRen.Framework.ConstTree<EventId_EMUser>.GetTreeNode(eventId).Value.Text;
        }
        /// <summary>
        /// Ids in this group use the 10xx range; 1006 to 1008 are not assigned.
        /// </summary>
        public static class EMApp
        {


            [ConstNode(Text = "注册客户")]
            public const int CustomerRegister = 1001;

            [ConstNode(Text = "登录")]
            public const int Login = 1002;

            [ConstNode(Text = "重连")]
            public const int ReLink = 1003;

            [ConstNode(Text = "登出")]
            public const int Logout = 1004;

            [ConstNode(Text = "版本不匹配")]
            public const int VersionEffect = 1005;

            [ConstNode(Text = "客户端异常")]
            public const int ClientException = 1009;



        }



        /// <summary>
        /// Solution actions take the 11xx range; 1108 is not assigned.
        /// </summary>
        public static class VCSolutionMng
        {
            [ConstNode(Text = "新建排课方案")]
            public const int NewSolution = 1101;

            [ConstNode(Text = "导入排课方案")]
            public const int ImportSolution = 1102;

            [ConstNode(Text = "复制排课方案")]
            public const int CloneSolution = 1103;

            [ConstNode(Text = "删除排课方案")]
            public const int DeleteSolution = 1104;

            [ConstNode(Text = "打开排课方案")]
            public const int OpenSolution = 1105;

            [ConstNode(Text = "关闭排课方案")]
            public const int CloseSolution = 1106;

            [ConstNode(Text = "修改排课方案信息")]
            public const int ModifySolution = 1107;

            [ConstNode(Text = "修改排课方案发布信息")]
            public const int ModifySolution_WebPublish = 1109;

            [ConstNode(Text = "转交排课方案")]
            public const int DeliverSolution = 1110;

            [ConstNode(Text = "自动排课")]
            public const int DoSchedule = 1111;

            [ConstNode(Text = "保存课表")]
            public const int SaveSolution = 1112;

        }


        /// <summary>
        /// Import and export actions take the 12xx range, with the Excel and Word exports at 1212
        /// and 1213.
        /// </summary>
        public static class VCImportAndOutput
        {

            [ConstNode(Text = "导出基础数据")]
            public const int ExportBaseData = 1201;

            [ConstNode(Text = "导入基础数据")]
            public const int ImportBaseData = 1202;

            [ConstNode(Text = "导出课务安排")]
            public const int ExportLesson = 1203;

            [ConstNode(Text = "导入课务安排")]
            public const int ImportLesson = 1204;

            [ConstNode(Text = "导出课表到Excel")]
            public const int ExportToExcel = 1212;

            [ConstNode(Text = "导出课表到Word")]
            public const int ExportToWord = 1213;

        }


        /// <summary>
        /// Integration interface events take the 90xx range.
        /// </summary>
        public static class Integration
        {
            [ConstNode(Text = "网上查看课表")]
            public const int WebBrowse = 9001;
            [ConstNode(Text = "创建排课方案")]
            public const int BuildSolution = 9002;
            [ConstNode(Text = "更新排课方案")]
            public const int UpdateSolution = 9003;
        }


        /// <summary>
        /// Security warnings take the 99xx range, from 9901 to 9905 plus 9909.
        /// </summary>
        public static class SafetyWarning
        {
            [ConstNode(Text = "IP审计")]
            public const int IPAudit = 9901;

            [ConstNode(Text = "未正确提供数据")]
            public const int Data = 9902;

            [ConstNode(Text = "没有登录")]
            public const int Login = 9903;

            [ConstNode(Text = "错误的排课方案")]
            public const int VCSolutionAccess = 9904;

            [ConstNode(Text = "错误的查询条件")]
            public const int Where = 9905;

            [ConstNode(Text = "集成接口的非法访问")]
            public const int IntegrationAccess = 9909;

        }

        /// <summary>
        /// Student class-assignment events take the 20xx range, declared here though their ids fall
        /// between the 12xx and 90xx groups.
        /// </summary>
        public static class SquadArrage
        {
            [ConstNode(Text = "分班")]
            public const int Arrage = 2001;

            [ConstNode(Text = "优化分班")]
            public const int Perfecter = 2002;
        }
        /// <summary>
        /// Web application events take the 91xx range; their Login and Logout ids differ from
        /// EMApp's 1002 and 1004.
        /// </summary>
        public static class WebApp
        {

            [ConstNode(Text = "页面访问")]
            public const int BizPageAccess = 9101;

            [ConstNode(Text = "登录")]
            public const int Login = 9102;

            [ConstNode(Text = "登出")]
            public const int Logout = 9103;

        }

    }

}
