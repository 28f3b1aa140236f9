using System.Data.SQLite;

namespace Rendario.Applications.NanoMineral.Database
{
    public static class SQLiteConnectionExtensions
    {
        /// <summary>
        /// The database file that the connection names.
        /// </summary>
        public static string GetXrayFilenameForDbConnection(this SQLiteConnection connection)
            => new SQLiteConnectionStringBuilder(connection.ConnectionString).DataSource;
    }
}
