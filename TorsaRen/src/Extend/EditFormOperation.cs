/*
 * Modes an edit form can use: new, edit, view or confirm.
 */
namespace TorsaRen.Extend
{
    public enum EditFormOperation
    {
        New,
        Edit,
        View,
        Confirm
    }
}
