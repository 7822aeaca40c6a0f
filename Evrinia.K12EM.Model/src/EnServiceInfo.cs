using System;
using TorsaRen.BizStruts;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// Describes one running service. ServiceTime is its start time and ServiceLoads its load; no
    /// unit or range is enforced here.
    /// </summary>
    public class EnServiceInfo
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 服务描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 服务URL
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 服务版本
        /// </summary>
        public string ServiceVersion { get; set; }
        /// <summary>
        /// 服务启动时间
        /// </summary>
        public DateTime ServiceTime { get; set; }
        /// <summary>
        /// 服务的负载
        /// </summary>
        public int ServiceLoads { get; set; }
    }
}
