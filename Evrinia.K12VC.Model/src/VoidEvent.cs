/*
 * Delegate type for handlers that take no arguments and return nothing.
 */
namespace Evrinia.K12VC.Model
{
    public delegate void VoidEvent();
}
