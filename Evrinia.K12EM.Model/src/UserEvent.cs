/*
 * Defines integer identifiers for user events in two separate catalogues, each constant tagged
 * with a ConstNode attribute that carries its display text. EventId_TS holds small ids from 10 to
 * 72, while EventId_EM spreads four-digit ids over nested static classes. Each catalogue has its
 * own GetNodeText method, which maps an id back to its display text by asking ConstTree,
 * parameterised on that same class, for the matching node. Login, Logout and DeleteSolution have
 * different values in the two catalogues, so an id should be resolved through the GetNodeText of
 * the class that defines it.
 */
using TorsaRen.BizStruts;
using TorsaRen.Framework;

namespace Evrinia.K12EM.Model
{
    #region 测试源模块_用户事件_标识

    [ConstNode(Text = "用户事件")]
    public class EventId_TS
    {
        /// <summary>
        /// The values are compile-time constants, so code in other assemblies embeds the numbers;
        /// renumbering an event means rebuilding those callers too.
        /// </summary>
        [ConstNode(Text = "登录")]
        public const int Login = 10;

        [ConstNode(Text = "登出")]
        public const int Logout = 11;

        #region 运营_管理员

        /// <summary>
        /// Administrator actions on users take 20 to 28, and the tens digit groups the events that
        /// follow by subject: 30s visits, 40s orders, 50s scheduling solutions, 60s news and 70s
        /// BBS.
        /// </summary>
        [ConstNode(Text = "重设用户登录名")]
        public const int ReSetUserLoginId = 20;

        [ConstNode(Text = "重设用户口令")]
        public const int ReSetUserPassword = 21;

        [ConstNode(Text = "更新用户信息")]
        public const int UpdateUserInfo = 22;

        [ConstNode(Text = "修改用户信息")]
        public const int UpdateUserAccount = 23;

        [ConstNode(Text = "更新用户分析")]
        public const int UpdateUserAnalyse = 24;

        [ConstNode(Text = "更新用户备注")]
        public const int UpdateUserRemark = 25;

        [ConstNode(Text = "修改试用用户的教师数和过期时间")]
        public const int ExtendTrialTime = 26;

        [ConstNode(Text = "处理用户信息修改请求")]
        public const int OperationUserInfoModifyRequest = 27;

        [ConstNode(Text = "删除用户")]
        public const int DeleteUser = 28;

        [ConstNode(Text = "新增用户访问")]
        public const int AddUserVisit = 30;

        [ConstNode(Text = "修改用户访问")]
        public const int ModifyUserVisit = 31;

        [ConstNode(Text = "删除用户访问")]
        public const int DeleteUserVisit = 32;

        [ConstNode(Text = "新增订单")]
        public const int AddOrder = 41;

        [ConstNode(Text = "修改排课方案分析")]
        public const int ModifySolutionAnalysisValue = 51;

        [ConstNode(Text = "删除排课方案")]
        public const int DeleteSolution = 52;

        [ConstNode(Text = "新增新闻")]
        public const int AddNews = 61;

        [ConstNode(Text = "删除新闻")]
        public const int DeleteNews = 62;

        [ConstNode(Text = "修改新闻")]
        public const int EditNews = 63;

        [ConstNode(Text = "修改BBS")]
        public const int EditBBS = 71;

        [ConstNode(Text = "删除BBS")]
        public const int DeleteBBS = 72;

        #endregion

        /// <summary>
        /// Gets the node whose value is eventId from the ConstTree built over EventId_TS and
        /// returns its Text; for example, GetNodeText(Login) looks up the constant valued 10.
        /// </summary>
        public static string GetNodeText(int eventId)
        {
            return TorsaRen.Framework.ConstTree<EventId_TS>.GetTreeNode(eventId).Text;
        }
    }

    #endregion 测试源模块_用户事件_标识

    #region 教师排课系统_用户事件_标识
    /// <summary>
    /// Every value in this class and its nested classes is distinct, so within this catalogue one
    /// number names exactly one event.
    /// </summary>
    [ConstNode(Text = "用户事件")]
    public class EventId_EM
    {
        /// <summary>
        /// Score analysis uses 1201, and class division uses 1211 and 1212, so both sit in the 1200
        /// block.
        /// </summary>
        public class SS
        {
            #region 成绩分析
            [ConstNode(Text = "成绩统计")]
            public const int SquadScoreAnalyzer = 1201;
            #endregion

            #region 分班
            [ConstNode(Text = "分班")]
            public const int SquadArrage = 1211;

            [ConstNode(Text = "优化分班")]
            public const int SquadArragePerfecter = 1212;
            #endregion 
            
        }
        
        /// <summary>
        /// Application-level events use 1001 to 1004, and Login and Logout here are not the 10 and
        /// 11 of EventId_TS.
        /// </summary>
        public static class EMApp
        {
            #region EMApp
            [ConstNode(Text = "注册用户")]
            public const int UserRegister = 1001;

            [ConstNode(Text = "登录")]
            public const int Login = 1002;

            [ConstNode(Text = "登出")]
            public const int Logout = 1003;

            [ConstNode(Text = "版本不匹配")]
            public const int VersionEffect = 1004;
            #endregion EMApp
        }
      
        /// <summary>
        /// Scheduling-solution events are split into management, which uses 1101 to 1108, and
        /// operations, which use 1111 to 1118.
        /// </summary>
        public static class VC
        {
            public static class SolutionMng
            {
                #region SolutionMng
                [ConstNode(Text = "新建排课方案")]
                public const int NewSolution = 1101;

                [ConstNode(Text = "复制排课方案")]
                public const int CloneSolution = 1102;
                
                [ConstNode(Text = "删除排课方案")]
                public const int DeleteSolution = 1103;

                [ConstNode(Text = "打开排课方案")]
                public const int OpenSolution = 1104;

                [ConstNode(Text = "关闭排课方案")]
                public const int CloseSolution = 1105;

                [ConstNode(Text = "修改排课方案信息")]
                public const int ModifySolution_Schedule = 1106;

                [ConstNode(Text = "修改排课方案发布信息")]
                public const int ModifySolution_WebPublish = 1107;

                [ConstNode(Text = "转交排课方案")]
                public const int DeliverSolution = 1108;
                #endregion SolutionMng
            }

            /// <summary>
            /// ExportSolution (1112) and ExportSchedule (1117) carry the same display text, so the
            /// text from GetNodeText cannot tell them apart; compare the ids instead.
            /// </summary>
            public static class SolutionOpt
            {
                #region SolutionOpt
                [ConstNode(Text = "保存课表")]
                public const int SaveSolution = 1111;

                [ConstNode(Text = "导出课表")]
                public const int ExportSolution = 1112;

                [ConstNode(Text = "网上查看课表")]
                public const int WebBrowse = 1113;

                [ConstNode(Text = "导入年级课务安排")]
                public const int ImportGradeLesson = 1114;

                [ConstNode(Text = "导入特殊课务")]
                public const int ImportSpecialLsn = 1115;

                [ConstNode(Text = "自动排课")]
                public const int DoSchedule = 1116;

                [ConstNode(Text = "导出课表")]
                public const int ExportSchedule = 1117;

                [ConstNode(Text = "导出年级课务安排")]
                public const int ExportGradeLesson = 1118;

                #endregion SolutionOpt
            }
        }

        /// <summary>
        /// Performs the same lookup as EventId_TS.GetNodeText, but over this class's ConstTree, so
        /// ids from EventId_TS should not be passed here.
        /// </summary>
        public static string GetNodeText(int eventId)
        {
            return TorsaRen.Framework.ConstTree<EventId_EM>.GetTreeNode(eventId).Text;
        }
    }
    #endregion 教师排课系统_用户事件_标识
}
