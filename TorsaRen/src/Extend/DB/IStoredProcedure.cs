/*
 * Contract for a named stored procedure that runs through Execute.
 */
using System.Data.SqlClient;

namespace TorsaRen.Extend.DB
{
    public interface IStoredProcedure
    {
        string Name { get; }
        void Execute();
    }
}
