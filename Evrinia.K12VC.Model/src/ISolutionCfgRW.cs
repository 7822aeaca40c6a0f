/*
 * Reads and writes solution configuration entries through a string-keyed indexer.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 方案配置读写器的接口
    /// </summary>
    public interface ISolutionCfgRW
    {
        EnVCSolutionCfg this[string key] { get; set; }
    }
}
