/*
 * User account status with fixed values: invalid 0, normal 1 and disabled 2.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public enum UserState : int
    {
        [Description("无效")] Invalid = 0,
        [Description("正常")] IsNormal = 1,
        [Description("禁用")] IsDisable = 2,
    }
}
