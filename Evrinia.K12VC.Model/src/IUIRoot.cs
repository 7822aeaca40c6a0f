/*
 * Host that panels report to: it takes the current UI status and receives UI, focused-cell and
 * reference-act events.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 摆放Panel的接口
    /// </summary>
    public interface IUIRoot
    {
        void SetUIStatus(UIStatus value);

        void OnUIEvent(object sender, UIEventArgs e);

        void OnFocusedCellEvent(object sender, FocusedCellEventArgs e);

        void OnReferenceActEvent(object sender, ReferenceActEventArgs e);
    }
}
