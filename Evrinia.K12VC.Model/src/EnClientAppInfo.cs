/*
 * Describes the calling client: its app id, version, host name and OS version. It derives two
 * values from the app id. IsTS needs an exact match on one of three ids, while SlnVersion matches
 * only the prefix and turns it into a number. Clone gives callers their own copy to change.
 */
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 客户端AppInfo信息
    /// </summary>
    public class EnClientAppInfo
    {
        /// <summary>
        /// VC的AppInfo固定值
        /// </summary>
        private string clientAppId;
        /// <summary>
        /// VC的AppInfo固定值
        /// </summary>
        public string ClientAppId
        {
            get { return clientAppId; }
            set { clientAppId = value; }
        }

        private string clientAppVersion;
        /// <summary>
        /// VC的版本
        /// </summary>
        public string ClientAppVersion
        {
            get { return clientAppVersion; }
            set { clientAppVersion = value; }
        }

        private string clientHostName;
        /// <summary>
        /// 主机名
        /// </summary>
        public string ClientHostName
        {
            get { return clientHostName; }
            set { clientHostName = value; }
        }

        private string clientOSVersion;
        /// <summary>
        /// 获取客户端的系统版本
        /// </summary>
        public string ClientOSVersion
        {
            get { return clientOSVersion; }
            set { clientOSVersion = value; }
        }

        /// <summary>
        /// 是否为TeachSystem
        /// </summary>
        public bool IsTS
        {
            // The comparison is exact, so "VC4.1" makes IsTS false even though SlnVersion reports
            // 4 for it. A null ClientAppId also gives false here.
            get { return this.ClientAppId == "VC3" || this.ClientAppId == "VC4" || this.ClientAppId == "VC5"; }
        }

        public int SlnVersion
        {
            get
            {
                // This matches by prefix: "VC5x" returns 5, and any unmatched id returns 0. Unlike
                // IsTS, a null ClientAppId throws here.
                if (this.ClientAppId.StartsWith("VC3")) return 3;
                else if (this.ClientAppId.StartsWith("VC4")) return 4;
                else if (this.ClientAppId.StartsWith("VC5")) return 5;
                else return 0;
            }
        }

        public EnClientAppInfo Clone()
        {
            // This is a shallow copy. All fields are strings, so changing a field on the copy does
            // not affect the original.
            return this.MemberwiseClone() as EnClientAppInfo;
        }

    }
}
