/*
 * Mouse states: none, hovering or clicked.
 */
namespace TorsaRen.Extend.ControlEx
{
    public enum MouseActionType
    {
        None,
        Hover,
        Click
    }
}
