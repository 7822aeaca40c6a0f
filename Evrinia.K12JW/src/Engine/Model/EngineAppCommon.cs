/*
 * Holds process-wide engine settings as static read-write properties: the pinyin converter, client
 * config, loggers, duty query interval, service key and URL, and one parameter object per engine
 * kind. Nothing here assigns them, so each keeps its default value (null, false or zero) until
 * other code sets it. The engine parameter classes share a name and an execution timeout from a
 * common base. Each subclass has a Clone that returns a field-by-field copy typed as that
 * subclass.
 */
using log4net;
using TorsaRen.Framework.Config;
using TorsaRen.Hzpy;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    ///  特K12引擎端的一些常量参考
    /// </summary>
    public static class EngineAppCommon
    {
        /// <summary>
        /// 汉字转拼音
        /// </summary>
        public static IHzPyConvert HzPyConvert { get; set; }

        /// <summary>
        /// 客户端应用配置
        /// </summary>
        public static IConfig ClientAppConfig { get; set; }

        /// <summary>
        /// 启动方式是否为调试运行
        /// </summary>
        public static bool IsAtIDE { get; set; }

        /// <summary>
        /// 应用日志器
        /// </summary>
        public static ILog AppLogger { get; set; }

        /// <summary>
        /// 引擎调试日志器
        /// </summary>
        public static ILog EngineDebugLogger { get; set; }

        /// <summary>
        /// 任务交互间隔
        /// </summary>
        public static int EngineDutyQueryInterval { get; set; }


        #region 和服务端的通讯
        /// <summary>
        /// 服务端访问凭证
        /// </summary>
        public static string ServiceSKey { get; set; }

        /// <summary>
        /// 服务端上网地址
        /// </summary>
        public static string ServiceUrl { get; set; }
        #endregion

        /// <summary>
        /// 配课引擎参数
        /// </summary>
        public static EngineConfigPK EgnCfgPK { get; set; }
        /// <summary>
        /// 分班引擎参数
        /// </summary>
        public static EngineConfigFB EgnCfgFB { get; set; }
        /// <summary>
        /// 监考引擎参数
        /// </summary>
        public static EngineConfigJK EgnCfgJK { get; set; }
    }

    /// <summary>
    /// Holds the fields common to every engine kind. It has no Clone of its own, so the subclass
    /// Clone methods copy these two fields along with their own.
    /// </summary>
    public class EngineConfigBase
    {
        public string EngineName { get; set; }
        public int EngineExecTimeout { get; set; }
    }

    public class EngineConfigJK : EngineConfigBase
    {
        public int TimeMinSeconds { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field, and all fields here are int or string, so changing
        /// the copy leaves the original instance untouched.
        /// </summary>
        public EngineConfigJK Clone()
        {
            return MemberwiseClone() as EngineConfigJK;
        }
    }

    public class EngineConfigPK : EngineConfigBase
    {
        public EngineConfigPK Clone()
        {
            return MemberwiseClone() as EngineConfigPK;
        }
    }
    public class EngineConfigFB : EngineConfigBase
    {
        /// <summary>
        /// T0开始参数
        /// </summary>
        public int T_start { get; set; }

        /// <summary>
        /// 连续性能渲染不成功达到一定次数后自动终止计算
        /// </summary>
        public int EndAtPerfecterFailCount { get; set; }

        public EngineConfigFB Clone()
        {
            return MemberwiseClone() as EngineConfigFB;
        }
    }

}
