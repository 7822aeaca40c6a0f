namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 强制更新
    /// </summary>
    public enum UpdateState { Non = default(int), IsMust, Suggest }
}
