using System.Data;

namespace ZenlaVik
{
    // Call form connection.GetAdapter(sql) of the setup screens: the adapter of the connection's kind for the SQL.
    internal static class DbConnectionAdapterExtensions
    {
        internal static IDataAdapter GetAdapter(this IDbConnection con, string sql)
        {
            return ZallaFen.DBConnection.SDDBConnection.GetAdapter(con, sql);
        }
    }
}
