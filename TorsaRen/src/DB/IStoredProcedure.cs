/*
 * A stored procedure with a name, run by Execute without arguments or a result.
 */
namespace TorsaRen.DB
{
    public interface IStoredProcedure
    {
        string Name { get; }
        void Execute();
    }
}
