using System.IO;
using Nano.Utils.Common.Disposable;
using Rendario.Applications.NanoMineral.Database.MigratorService.Interfaces;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// Opens a mineral database file: MigrateToLatest creates or updates its schema, Connect opens
    /// a context on it.
    /// </summary>
    public class XRayDbContextFactory : IXRayDbContextFactory
    {
        public enum OnDbNotFound
        {
            Populate,
            Throw
        }

        private readonly string _databasePath;
        private readonly OnDbNotFound _onDbNotFound;
        private readonly ILogicMigration _logicMigration;
        private readonly ReaderWriterLockSlimTrace _lockTrace;
        private readonly IMigratorService _migratorService;

        public XRayDbContextFactory(string databasePath, OnDbNotFound onDbNotFound, ILogicMigration logicMigration,
            ReaderWriterLockSlimTrace lockTrace, IMigratorService migratorService)
        {
            _databasePath = databasePath;
            _onDbNotFound = onDbNotFound;
            _logicMigration = logicMigration;
            _lockTrace = lockTrace;
            _migratorService = migratorService;
        }

        /// <summary>
        /// A missing file is created (Populate) or reported (Throw). The schema's tables are then
        /// made where missing, the migrator brings older files up to date, and the logic migration
        /// rewrites their data.
        /// </summary>
        public void MigrateToLatest()
        {
            using (_lockTrace.EnterWriteLock(nameof(MigrateToLatest)))
            {
                if (!File.Exists(_databasePath) && _onDbNotFound == OnDbNotFound.Throw)
                    throw new FileNotFoundException("The mineral database does not exist", _databasePath);

                using (var context = new XRayDbContext(_databasePath, DbConnectMode.ReadWrite))
                {
                    context.Execute(null, ReadSchema());
                }

                _migratorService?.MigrateToLatest(_databasePath);

                if (_logicMigration != null)
                {
                    using (var context = new XRayDbContext(_databasePath, DbConnectMode.ReadWrite))
                    {
                        _logicMigration.Migrate(context);
                        context.SaveChanges();
                    }
                }
            }
        }

        public IXRayDbContext Connect(DbConnectMode mode) => new XRayDbContext(_databasePath, mode);

        private static string ReadSchema()
        {
            using (var stream = typeof(XRayDbContextFactory).Assembly.GetManifestResourceStream("Rendario.Applications.NanoMineral.Database.Schema.sql"))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
