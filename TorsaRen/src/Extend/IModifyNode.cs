/*
 * A node that carries a settable modified flag.
 */
namespace TorsaRen.Extend
{
    public interface IModifyNode
    {
        bool Modified { get; set; }
    }
}
