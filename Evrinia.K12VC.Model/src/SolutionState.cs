/*
 * Lifecycle state of a scheduling solution: invalid 0, in design 1, in execution 2, archived 3.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 方案状态
    /// </summary>
    public enum SolutionState : int
    {
        [Description("无效")] Invalid = 0,
        [Description("编排中")] AtDesign = 1,
        [Description("执行中")] AtExecute = 2,
        [Description("存档的")] Recorded = 3
    }
}
