/*
 * Names the four data operations, with zero reserved for an unknown one.
 */
namespace TorsaRen.DB
{
    public enum DbCrud
    {
        Unknown = 0,
        Create,
        Delete,
        Update,
        Retrieve
    }
}
