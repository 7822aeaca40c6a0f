/*
 * Gives a leaf a settable reference to its parent node.
 */
namespace TorsaRen.Extend
{
    public interface IModifyLeaf
    {
        IModifyNode Parent { get; set; }
    }
}
