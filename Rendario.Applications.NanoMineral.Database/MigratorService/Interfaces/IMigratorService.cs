namespace Rendario.Applications.NanoMineral.Database.MigratorService.Interfaces
{
    /// <summary>
    /// Brings a database file written by an older version up to the current schema. Handed in by
    /// the program that opens the database.
    /// </summary>
    public interface IMigratorService
    {
        void MigrateToLatest(string databasePath);
    }
}
