/*
 * Pairs a database kind with the prefix its SQL parameters use, and gives ready values for SQL
 * Server, which uses "@", and Access, which uses ":".
 */
namespace TorsaRen.Extend.DB
{
    public struct DbInfo
    {
        public DbKind Kind;
        public string ParaPrefix;

        public DbInfo(DbKind kind, string paraPrefix)
        {
            Kind = kind;
            ParaPrefix = paraPrefix;
        }

        public static DbInfo SqlServer
        {
            get { return new DbInfo(DbKind.MicrosoftSqlServer, "@"); }
        }

        public static DbInfo Access
        {
            get { return new DbInfo(DbKind.MicrosoftAccess, ":"); }
        }

        public static DbInfo GetDbInfo(DbKind dbKind)
        {
            if (dbKind == DbKind.MicrosoftAccess) return Access;
            if (dbKind == DbKind.MicrosoftSqlServer) return SqlServer;
            // Any other kind, unknown included, keeps its own kind but falls back to the "@"
            // prefix.
            return new DbInfo(dbKind, "@");
        }
    }
}
