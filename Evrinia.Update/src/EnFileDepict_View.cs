/*
 * Builds one display and log row for a file during an update. It pairs the server's version,
 * length and MD5 text with the local copy's, plus a check result that is set from outside.
 * ToString renders the row tab-separated for logging.
 */
using System;

namespace Evrinia.Update
{
    /// <summary>
    /// 文件描述#视图：更新中的一行，本地与服务器的版本、大小、MD5及检查结果
    /// </summary>
    public class EnFileDepict_View
    {
        /// <summary>
        /// The server description is required and supplies the name. A null local description
        /// leaves the three local properties at null or 0, which ToString prints as empty text and
        /// 0.
        /// </summary>
        public EnFileDepict_View(EnFileDepict local, EnFileDepict server)
        {
            FullName = server.FullName;
            if (local != null)
            {
                LocalFileVersion = local.FileVersion;
                LocalLength = local.Length;
                LocalMD5Str = local.MD5Str;
            }
            ServerFileVersion = server.FileVersion;
            ServerLength = server.Length;
            ServerMD5Str = server.MD5Str;
        }

        /// <summary>
        /// 完整的名称
        /// </summary>
        public string FullName { get; set; }

        public string LocalFileVersion { get; set; }
        public long LocalLength { get; set; }
        public string LocalMD5Str { get; set; }

        public string ServerFileVersion { get; set; }
        public long ServerLength { get; set; }
        public string ServerMD5Str { get; set; }

        /// <summary>
        /// 检查结果
        /// </summary>
        public string CheckResult { get; set; }

        /// <summary>
        /// 日志行
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}\t{1}\t本地：{2} {3} {4}\t服务器：{5} {6} {7}", FullName, CheckResult,
                LocalFileVersion, LocalLength, LocalMD5Str, ServerFileVersion, ServerLength, ServerMD5Str);
        }
    }
}
