/*
 * Maps a Windows version string to a product name using only its major.minor number.
 */
using System.Text.RegularExpressions;

namespace TorsaRen.Extend
{
    public static class ExOS
    {
        /// <summary>
        /// 由 Environment.OSVersion 的文字(如 "Microsoft Windows NT 5.1.2600 Service Pack 3")得系统名(如 "Windows XP")；
        /// 认不出时得 null
        /// </summary>
        public static string OSVersionToOSName(string osVersion)
        {
            if (osVersion == null) return null;
            // Only major.minor is captured, so "Windows NT 10.0.19045.0" yields "10.0". The build
            // number and any service pack text are ignored.
            Match m = Regex.Match(osVersion, @"Windows NT (\d+\.\d+)");
            if (!m.Success) return null;
            switch (m.Groups[1].Value)
            {
                case "5.0": return "Windows 2000";
                case "5.1": return "Windows XP";
                case "5.2": return "Windows Server 2003";
                case "6.0": return "Windows Vista";
                case "6.1": return "Windows 7";
                case "6.2": return "Windows 8";
                case "6.3": return "Windows 8.1";
                case "10.0": return "Windows 10";
                // Versions missing from this table, and strings without "Windows NT", give null.
                default: return null;
            }
        }
    }
}
