using System.Data.SQLite;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// One connection to a mineral database file.
    /// </summary>
    public interface IXRayDbContext : IMreDbContext
    {
        /// <summary>
        /// Closed until a read, a save or OpenConnectionAndBeginTransaction opens it.
        /// </summary>
        SQLiteConnection DbConnection { get; }

        SQLiteTransaction OpenConnectionAndBeginTransaction();

        void SetupLargePageSize(bool largePages);
    }
}
