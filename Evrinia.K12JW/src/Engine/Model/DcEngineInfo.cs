using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 引擎信息
    /// </summary>
    public class DcEngineInfo
    {
        /// <summary>
        /// 引擎名称
        /// </summary>
        public string EngineName { get; set; }

        /// <summary>
        /// 引擎备注
        /// </summary>
        public string Remark { get; set; }


        /// <summary>
        /// 引擎主机IP配置文本
        /// </summary>
        public string IP { get; set; }
    }
}
