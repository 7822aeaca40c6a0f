/*
 * Employee status with fixed values: 0 for invalid, 1 for currently employed.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 员工状态
    /// </summary>
    public enum EmployeeState : int
    {
        [Description("无效")] Invalid = 0,
        [Description("在职")] IsNormal = 1,
    }
}
