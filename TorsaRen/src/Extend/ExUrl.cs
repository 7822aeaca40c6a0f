namespace TorsaRen.Extend
{
    /// <summary>
    /// 服务地址的目录处理：FormatPath 与 GetServicePath 都以 "/" 结尾，可互换前缀
    /// </summary>
    public static class ExUrl
    {
        /// <summary>
        /// 目录地址，保证以 "/" 结尾
        /// </summary>
        public static string FormatPath(string url)
        {
            url = (url ?? "").Trim();
            return url.EndsWith("/") ? url : url + "/";
        }

        /// <summary>
        /// 服务（如 x.asmx）所在的目录，以 "/" 结尾；无目录时为空串
        /// </summary>
        public static string GetServicePath(string url)
        {
            return string.IsNullOrEmpty(url) ? "" : url.Substring(0, url.LastIndexOf('/') + 1);
        }
    }
}
