/*
 * Lists the database engines that can be told apart, with zero as the unknown engine.
 */
namespace TorsaRen.DB
{
    public enum DbKind
    {
        Unknow = 0,
        MicrosoftAccess,
        MicrosoftSqlServer,
        Oracle,
        MySQL,
        SQLite
    }
}
