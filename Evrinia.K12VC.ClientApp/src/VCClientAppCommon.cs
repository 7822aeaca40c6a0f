/*
 * Static state shared by the client. Config.ClientAppId must be set before SetAppAgencyInfo, which
 * rejects an empty id, and before WinFmAppInit, which copies it. CreateWSAdapter must be assigned
 * before LoginFm's OK button uses it. SetAppAgencyInfo validates the product data, mirrors it into
 * the Ssm client's AgencyInfo and registers the splash factory. WinFmAppInit then fills
 * SsmClientCommon with client info, logging, settings, the server address and a new user
 * environment, in that order.
 */
using System;
using System.Configuration;
using Evrinia.K12Ssm.ClientCommon;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using SsmAgencyInfo = Evrinia.K12Ssm.ClientCommon.AgencyInfo;

namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// VC 客户端的全局对象：启动参数、产品信息、服务工厂与登录信息。
    /// 适配器、服务器地址与会话只放在 Ssm 客户端的全局对象 SsmClientCommon；产品信息与登录信息本类另存一份
    /// (产品信息同时抄给 Ssm 客户端的 AgencyInfo，登录信息取自 SsmClientCommon.UserEnv)。
    /// </summary>
    public static class VCClientAppCommon
    {
        /// <summary>
        /// 客户端配置：客户端标识与服务器地址
        /// </summary>
        public class ClientAppConfig
        {
            /// <summary>
            /// Must be non-empty before SetAppAgencyInfo runs, otherwise that call fails.
            /// </summary>
            public string ClientAppId { get; set; }

            /// <summary>
            /// 当前服务器地址(SsmClientCommon.WSUrl)
            /// </summary>
            public string ServiceUrl
            {
                // Read-only view of the shared address. It is null until WinFmAppInit assigns
                // SsmClientCommon.WSUrl, and it follows any later change made there.
                get { return SsmClientCommon.WSUrl == null ? null : SsmClientCommon.WSUrl.Url; }
            }
        }

        /// <summary>
        /// A single instance created with the class; callers set its properties and cannot replace
        /// the object.
        /// </summary>
        public static ClientAppConfig Config { get; } = new ClientAppConfig();

        /// <summary>
        /// Set only by SetAppAgencyInfo after validation. It stays null until then, and the forms
        /// check for that.
        /// </summary>
        public static AgencyInfo AgencyInfo { get; private set; }

        /// <summary>
        /// When non-null, WinFmAppInit passes these to LoadUrlParas after the config address has
        /// been set, so they are read last.
        /// </summary>
        public static string[] AppPara { get; set; }

        /// <summary>
        /// 服务工厂：按配置创建服务适配器
        /// </summary>
        public static Func<ClientAppConfig, WSAdapterImpl> CreateWSAdapter { get; set; }

        /// <summary>
        /// 登录成功后的登录信息；未登录为 null
        /// </summary>
        public static LoginInfo_Client LoginInfo { get; set; }

        /// <summary>
        /// 保存产品信息并交给 Ssm 客户端；信息不全时返回 false，启动随之结束
        /// </summary>
        public static KeyText<bool> SetAppAgencyInfo(AgencyInfo info)
        {
            // For example, an empty ClientAppId or a null ProductName returns (false, message),
            // stores nothing, and leaves the Ssm fields as they were.
            if (info == null || string.IsNullOrEmpty(Config.ClientAppId) || string.IsNullOrEmpty(info.ProductName))
                return new KeyText<bool>(false, "缺少产品信息");

            AgencyInfo = info;
            // Copied field by field into the Ssm client's static AgencyInfo; Url_ProductPublish is
            // not copied.
            SsmAgencyInfo.ClientAppId = Config.ClientAppId;
            SsmAgencyInfo.ProductName = info.ProductName;
            SsmAgencyInfo.CompanyName = info.CompanyName;
            SsmAgencyInfo.CompanyHomePage = info.Url_CompanyHomePage;
            SsmAgencyInfo.ProductCopyrightInfo = info.ProductCopyrightInfo;
            SsmAgencyInfo.ProductSupportInfo = info.ProductSupportInfo;
            SsmAgencyInfo.Url_ProductHomeSite = info.Url_ProductHomePage;
            // Registers a factory rather than a form, so each call yields a new splash window.
            SsmAgencyInfo.GetFlashFm = () => new AgencyFlashFm();
            return new KeyText<bool>(true);
        }

        /// <summary>
        /// 程序初始化：客户端信息、日志(按程序旁的配置文件 程序名.exe.config 中的 log4net 节)、本机设置、服务器地址(应用配置 ServiceUrl，启动参数中的地址优先)与会话
        /// </summary>
        public static void WinFmAppInit(string appVersion)
        {
            // Uses Config.ClientAppId as it stands at this call, so it must already be set.
            SsmClientCommon.ClientAppInfo = new Evrinia.K12VC.Model.EnClientAppInfo
            {
                ClientAppId = Config.ClientAppId,
                ClientAppVersion = appVersion,
                ClientHostName = Environment.MachineName,
                ClientOSVersion = Environment.OSVersion.VersionString
            };
            // Configure runs before GetLogger so the logger fetched next already uses the file's
            // settings.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(typeof(VCClientAppCommon).Assembly.Location + ".config"));
            SsmClientCommon.ClientAppLog = log4net.LogManager.GetLogger(typeof(VCClientAppCommon));
            SsmClientCommon.ClientAppConfig = new ConfigImpl_Memory();
            // Source records where the address came from. A missing ServiceUrl key leaves Url
            // null.
            SsmClientCommon.WSUrl = new WSUrl() { Source = "AppConfig", Url = ConfigurationManager.AppSettings["ServiceUrl"] };
            if (AppPara != null)
                SsmWinFmApp.LoadUrlParas(AppPara);
            // Created last, after the client info and the final server address are in place.
            SsmClientCommon.UserEnv = new UserEnvironmentImpl();
        }
    }
}
