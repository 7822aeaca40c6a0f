/*
 * A minimal lifecycle of Start and End calls.
 */
namespace TorsaRen.Framework
{
    public interface IAsyncEngine
    {
        void Start();
        void End();
    }
}
