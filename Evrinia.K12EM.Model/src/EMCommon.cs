/*
 * Holds the module's fixed settings in nested static classes: product IDs, names and service
 * endpoints, support-page URL building, query limits and key lifetime, temporary table names,
 * reserved login IDs, vendor contact text and publishing pages. Most members are const, so their
 * values are compiled into each calling assembly and need a rebuild to change. MaxDate,
 * VC4.DefaultWS and VC4.ServiceVersion are static fields instead, so any code can reassign them at
 * run time.
 */
using System;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 终极排课管理平台常量类
    /// </summary>
    public static class EMCommon
    {
        //预定日期
        public static DateTime MaxDate = new DateTime(9000, 1, 1);

        public static class Product
        {
            public const string ProductId_VC2 = "VC2";
            public const string ProductId_VC3 = "VC3";            
            public const string ProductId_SquadScoreAnalyzer="SquadScoreAnalyzer";
            public const string ProductId_SquadArrage = "SquadArrage";

            public const string ProductId_Mng = "EMMng";
            public const string ProductId_TSWebMng = "TSWebMng";

            //产品名称
            public const string ProductName_VC2 = "终极排课2";
            public const string ProductName_ScoreAnalyzer = "成绩统计";
            public const string ProductName_SquadArrage = "平衡分班";

            //平台地址集合
            public const string ProductWS_SquadScoreAnalyzer = @"http://203.0.113.9/SquadScoreWS";
            /// <summary>
            /// Both this endpoint and the one above hold the same address but are separate
            /// literals, so editing one leaves the other unchanged.
            /// </summary>
            public const string ProductWS_SquadArrage = @"http://203.0.113.9/SquadScoreWS";
            public const string ProductWS_Mng = @"http://203.0.113.9/K12BizMngWS";
            public const string ProductWS_TSWebMng = @"http://203.0.113.9/EvriniaWS";

            public static class VC4
            {
                public const string Id = "VC4";
                public const string Name = "终极排课4";

                /// <summary>
                /// This minor number repeats the middle part of ServiceVersion (4, 2, 0), and
                /// nothing links the two, so a version bump must update both.
                /// </summary>
                public const int ServiceVersion_minor = 2; //Service版本
                public static string DefaultWS = @"http://203.0.113.9/SimpleVC4WS";
                //终极排课服务版本
                public static Version ServiceVersion = new Version(4, 2, 0);
            } //VC4        
        }

        #region 模式办公产品支持页网址
        public static class ProductSupport
        {
            //帮助信息
            public const string Op_HomePage = "HomePage";
            public const string Op_Help = "Help";
            public const string Op_Business = "Business";
            public const string EvriniaInternetWS = @"http://www.evrinia.example/WS/";

            /// <summary>
            /// The arguments are appended as given, with no encoding, and a null argument
            /// concatenates as empty text; for example, "VC4" with Op_Help gives a URL ending in
            /// "ProductId=VC4&amp;OperationId=Help".
            /// </summary>
            public static string GetSupportUrl(string productId, string operationId)
            {
                return "http://www.evrinia.example/ProductSupport.aspx?ProductId="
                    + productId + "&OperationId=" + operationId;
            }
        }
        #endregion //模式办公产品支持页网址

        //业务相关
        //业务与安全
        public static class BizAndSecurity
        {
            //管理平台显示
            public const int QueryUserMaxResults = 5; //返回最大记录数
            public const int QuerySolutionMaxResults = 5; //返回最大记录数

            //用户密码
            public const string PasswordSalt = "PASSWORD_SALT_PLACEHOLDER"; //密钥

            //本次发布临时密钥的有效时间
            public const int SlnPublishTempKeyAge = 10 * 60;
        }

        //DB
        public static class DB
        {
            //临时表
            public const string TableName_UserConfig = "TmpUserConfig";
            public const string TableName_UserWhereRem = "TmpUserWhereRem";

            //临时使用的日志表结构
            public const string TableName_UserLog = "TmpUserLog";
            public const string TableName_MngLog = "TmpMngLog";
        }//DB

        //不允许用户登录ID
        public static class KeyUserId
        {
            /// <summary>
            /// These two IDs are stored in lowercase, so whether "Admin" also matches depends on
            /// how the consuming check compares strings.
            /// </summary>
            public const string SysUserId_Template = "template";
            public const string SysUserId_Admin = "admin";
        }// KeyUserId

        public static class Evrinia
        {
            public const string HomePageUrl = "http://www.evrinia.example";
            public const string CompanyName = "示例软件(Evrinia)";
            public const string CopyrightInfo = "示例软件保留全部版权";
            public const string SupportInfo = "010-5555-0100";
            public const string ContactSales = "请联系示例软件商务(电话: 010-5555-0100，QQ: 10000)";

            /// <summary>
            /// This host also appears inside each endpoint string in Product, so moving the server
            /// means editing every one of those literals as well as this one.
            /// </summary>
            public const string ApplicationServerIP = "203.0.113.9";

        } //Evrinia

        //终极排课主页
        public static class VCPublish
        {
            public const string VCPublish_Pc = "http://www.evrinia.example/VCPc.aspx";
            public const string VCPublish_Pda = "http://www.evrinia.example/VCPda.aspx";

            //新的发布方案
            public const string VCPublishSln = @"http://www.evrinia.example/VCPublish/Index_Pc.aspx";
        } //VCSlnPublish
    }
}
