/*
 * Contract for UI modules that handle UI events and changes of the focused cell.
 */
namespace Evrinia.K12VC.Model
{
    public interface IUIModule
    {
        void UIEventHandler(object sender, UIEventArgs e);

        void FocusedCellEventHandler(object sender, FocusedCellEventArgs e);
    }
}
