/*
 * Result of a web service call: 0 for success, 1 for a service-side failure, 2 for an adapter
 * failure.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 执行web service的结果种类
    /// </summary>
    public enum WSAdapterResultKind : int
    {
        [Description("成功")] Successful = 0,
        [Description("服务端失败")] ServiceFail = 1,
        [Description("适配器失败")] AdapterFail = 2,
    }
}
