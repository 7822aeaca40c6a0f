/*
 * Predicate over a string value that returns whether it passes.
 */
namespace TorsaRen.Extend.ControlEx
{
    public delegate bool TestValue(string Value);
}
