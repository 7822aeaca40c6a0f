/*
 * Lists the outcomes of a web publish request, from IsEnabled to the network, server-busy,
 * solution-id, unpublished-solution and publish-key failures. Invalid is 0, the default.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model.WebPublish
{
    public enum VcWebPublishResultKind
    {
        [Description("无效")]
        Invalid,

        [Description("有效")]
        IsEnabled,

        [Description("网络失败")]
        NetworkIsDisable,
 
        [Description("服务器忙，请求被拒绝")]
        ServerIsBusy,

        [Description("排课方案Id无效")]
        SolutionIdIsDisable,

        [Description("排课方案未发布")]
        SolutionIsInternal,

        [Description("PublishKey无效")]
        PublishKeyIsDisable

    }

}
