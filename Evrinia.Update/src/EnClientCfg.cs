using System;
using System.Xml.Serialization;

namespace Evrinia.Update
{
    /// <summary>
    /// 客户端配置
    /// </summary>
    [XmlType(TypeName = "ClientCfg")]
    [Serializable]
    public class EnClientCfg
    {
        /// <summary>
        /// 主程序名称，初始化传递过来的值，用于杀进程
        /// </summary>
        public string MainProgramName { get; set; }

        /// <summary>
        /// Url，自动更新服务端的服务器
        /// </summary>
        public string Url { get; set; }
    }
}
