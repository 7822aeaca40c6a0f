/*
 * Returns the fixed web addresses the client uses: one for the query web service and one for
 * viewing a published site.
 */
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 智能排版系统网站信息（方便于目标迁移的时候调整）
    /// </summary>
    public static class K12VCTSWebSite
    {
        /// <summary>
        /// 查询网站地址
        /// </summary>
        public static string GetQueryURLWS()
        {
            string url = "http://www.query-service.example/WS/";

            return url;
        }

        /// <summary>
        /// 发布网站查看地址， 这个值，在 服务端会自动加密，客户端使用
        /// </summary>
        public static string GetPublishSiteUrl(EnVCSolutionPublishSite publishSite, bool includePwd)
        {
            string url = "http://publish-site.example/KB/PubSite?Id=" + publishSite.AutoId;
            // The Pwd parameter is added only when asked for and a browse password is set, and it
            // carries the GetMD5_16 result of the password rather than the password text.
            if (includePwd && !string.IsNullOrEmpty(publishSite.PasswordByBrowse)) url += "&Pwd=" + publishSite.PasswordByBrowse.GetMD5_16();

            return url;
        }
    }
}
