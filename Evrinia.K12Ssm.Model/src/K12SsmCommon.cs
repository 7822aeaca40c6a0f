using System.Configuration;

namespace Evrinia.K12Ssm.Model.K12SsmCommon
{
    /// <summary>
    /// 单位门户（厂商网站）信息：地址取自应用配置 K12EMWebSite，未配置时为本机
    /// </summary>
    public static class K12EMWebSite
    {
        /// <summary>
        /// 门户地址，运行与测试可改指本机的其他端口
        /// </summary>
        public static string HomeSite { get; set; } = ConfigurationManager.AppSettings["K12EMWebSite"] ?? "http://127.0.0.1/";

        /// <summary>
        /// 门户 WebService 的根地址
        /// </summary>
        public static string GetWebServiceHomeSite()
        {
            return HomeSite;
        }
    }
}
