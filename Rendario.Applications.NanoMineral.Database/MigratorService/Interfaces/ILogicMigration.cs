namespace Rendario.Applications.NanoMineral.Database.MigratorService.Interfaces
{
    /// <summary>
    /// Rewrites data whose meaning changed between versions, once the schema is current. Handed in
    /// by the program that opens the database.
    /// </summary>
    public interface ILogicMigration
    {
        void Migrate(IXRayDbContext context);
    }
}
