/*
 * Form refresh call that takes any arguments and returns an untyped result.
 */
namespace TorsaRen.Extend
{
    public interface IAsynchronousRenewForm
    {
        object AsynchronousRenew(params object[] args);
    }
}
