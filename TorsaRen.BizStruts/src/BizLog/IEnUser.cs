/*
 * Declares the read-only identifier and display name a business user exposes.
 */
namespace TorsaRen.BizStruts.BizLog
{
    /// <summary>
    /// 业务用户的标识与名称
    /// </summary>
    public interface IEnUser
    {
        string Id { get; }
        string Name { get; }
    }
}
