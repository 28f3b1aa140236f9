/*
 * Wraps one SQLite connection to a mineral database file and exposes each table as a DbTable built
 * by Table. For every table, Table registers three callbacks: a saver that writes the table's
 * pending removals, additions and updates, a pending check, and an acceptor that clears the
 * pending lists. SaveChanges runs every saver in one transaction and then every acceptor. Reads go
 * through Query and writes through Execute, and both open the connection on first use. Minerals,
 * recipes and solid solutions own child rows, and an update replaces those child rows wholesale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using Nano.Utils.Common.CommonGuidAlgorithms;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// A connection to a mineral database file, with its tables. Changes are written in one
    /// transaction by SaveChanges.
    /// </summary>
    public partial class XRayDbContext : IXRayDbContext
    {
        /// <summary>
        /// Table adds one entry to each of these three lists, so they stay aligned and run in the
        /// order the tables were created.
        /// </summary>
        private readonly List<Action<SQLiteTransaction>> _savers = new List<Action<SQLiteTransaction>>();
        private readonly List<Func<bool>> _pendingChecks = new List<Func<bool>>();
        private readonly List<Action> _acceptors = new List<Action>();

        public XRayDbContext(string databasePath, DbConnectMode mode)
        {
            // Only Read opens the file read-only; Write and ReadWrite both allow writing.
            // ForeignKeys turns on SQLite foreign key enforcement for this connection.
            var builder = new SQLiteConnectionStringBuilder { DataSource = databasePath, ReadOnly = mode == DbConnectMode.Read, ForeignKeys = true };
            // The connection starts closed; EnsureOpen opens it on the first query, execute or
            // transaction.
            DbConnection = new SQLiteConnection(builder.ConnectionString);

            Minerals = Table(ReadMinerals, InsertMineral, DeleteByGuid<Mineral>("Mineral", m => m.Guid), UpdateMineral);
            Recipes = Table(ReadRecipes, InsertRecipe, DeleteByGuid<Recipe>("Recipe", r => r.Guid), UpdateRecipe);
            SolidSolutions = Table(ReadSolidSolutions, InsertSolidSolution, DeleteByGuid<SolidSolution>("SolidSolution", s => s.Guid), UpdateSolidSolution);
            CreateResultTables();
        }

        public SQLiteConnection DbConnection { get; }
        public DbTable<Mineral> Minerals { get; }
        public DbTable<Recipe> Recipes { get; }
        public DbTable<SolidSolution> SolidSolutions { get; }

        /// <summary>
        /// A table whose pending rows SaveChanges writes with the given insert, delete and update.
        /// </summary>
        private DbTable<T> Table<T>(Func<IEnumerable<T>> read, Action<SQLiteTransaction, T> insert, Action<SQLiteTransaction, T> delete = null,
            Action<SQLiteTransaction, T> update = null) where T : class
        {
            // A table without a delete or update fails only when a save reaches a removed or
            // updated row. The exception escapes inside SaveChanges' transaction, which is then
            // disposed without a commit, and the pending lists stay as they were.
            delete = delete ?? ((t, e) => throw new NotSupportedException($"{typeof(T).Name} rows are not deleted"));
            update = update ?? ((t, e) => throw new NotSupportedException($"{typeof(T).Name} rows are not updated"));
            var table = new DbTable<T>(read);
            _savers.Add(t =>
            {
                // Within a table, removals run first, then additions, then updates. DbTable.Remove
                // drops a row that is still in Added instead of queuing a delete, and Update
                // ignores rows in Added, so a new row is inserted once, with its state at save
                // time.
                table.Removed.ForEach(e => delete(t, e));
                table.Added.ForEach(e => insert(t, e));
                table.Updated.ForEach(e => update(t, e));
            });
            _pendingChecks.Add(() => table.HasChanges);
            _acceptors.Add(table.AcceptChanges);
            return table;
        }

        public bool HasChanges() => _pendingChecks.Any(c => c());

        public int SaveChanges()
        {
            // When nothing is pending, no connection is opened and 0 is returned; otherwise the
            // result is 1, not a row count.
            if (!HasChanges())
                return 0;

            using (var transaction = OpenConnectionAndBeginTransaction())
            {
                // Any exception from a saver skips Commit, and disposing the transaction then
                // rolls back all tables together.
                _savers.ForEach(s => s(transaction));
                transaction.Commit();
            }

            // Pending lists are cleared only after a successful commit, so a failed save can be
            // retried with the same changes.
            _acceptors.ForEach(a => a());
            return 1;
        }

        public SQLiteTransaction OpenConnectionAndBeginTransaction()
        {
            EnsureOpen();
            // The caller owns the returned transaction and must commit or dispose it; the
            // connection stays open afterwards.
            return DbConnection.BeginTransaction();
        }

        public void SetupLargePageSize(bool largePages)
        {
            // SQLite applies a new page size only to a database that has no content yet, or at the
            // next VACUUM. No transaction is passed.
            Execute(null, $"PRAGMA page_size = {(largePages ? 65536 : 4096)}");
        }

        public void Dispose()
        {
            DbConnection.Dispose();
        }

        private void EnsureOpen()
        {
            if (DbConnection.State == ConnectionState.Closed)
                DbConnection.Open();
        }

        internal void Execute(SQLiteTransaction transaction, string sql, params (string Name, object Value)[] parameters)
        {
            EnsureOpen();
            using (var command = new SQLiteCommand(sql, DbConnection, transaction))
            {
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All rows are read into a list before returning, so the reader is closed before callers
        /// enumerate. map receives the live reader and must copy the values out rather than keep
        /// the record.
        /// </summary>
        internal List<T> Query<T>(string sql, Func<IDataRecord, T> map, params (string Name, object Value)[] parameters)
        {
            EnsureOpen();
            using (var command = new SQLiteCommand(sql, DbConnection))
            {
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    var rows = new List<T>();
                    while (reader.Read())
                        rows.Add(map(reader));
                    return rows;
                }
            }
        }

        /// <summary>
        /// Only the table name is formatted into the SQL, and each caller passes a fixed literal;
        /// the key is bound as a parameter against the Guid column.
        /// </summary>
        private Action<SQLiteTransaction, T> DeleteByGuid<T>(string table, Func<T, Guid> key)
            => (t, e) => Execute(t, $"DELETE FROM {table} WHERE Guid = @guid", ("@guid", key(e).ToString()));

        private IEnumerable<Mineral> ReadMinerals()
        {
            // Components are loaded once and grouped by the mineral's Guid text; a NULL Percentage
            // becomes null.
            var components = Query("SELECT MineralGuid, ElementSymbol, Percentage FROM MineralComponent",
                r => (Mineral: r.GetString(0), Component: new MineralComponent { ElementSymbol = r.GetString(1), Percentage = r.IsDBNull(2) ? (double?)null : r.GetDouble(2) }))
                .ToLookup(c => c.Mineral, c => c.Component);

            // The Select is deferred and runs again on each enumeration, and DbTable's enumerator
            // materialises it with ToList. The lookup key m.Guid.ToString() must equal the stored
            // Guid text, which is the form the inserts here write.
            return Query("SELECT Guid, Name FROM Mineral ORDER BY Name", r => new Mineral { Guid = Guid.Parse(r.GetString(0)), Name = r.GetString(1) })
                .Select(m =>
                {
                    m.ListComponents = components[m.Guid.ToString()].ToList();
                    return m;
                });
        }

        private void InsertMineral(SQLiteTransaction t, Mineral mineral)
        {
            Execute(t, "INSERT INTO Mineral (Guid, Name) VALUES (@guid, @name)", ("@guid", mineral.Guid.ToString()), ("@name", mineral.Name));
            InsertMineralComponents(t, mineral);
        }

        private void InsertMineralComponents(SQLiteTransaction t, Mineral mineral)
        {
            foreach (var component in mineral.ListComponents)
            {
                Execute(t, "INSERT INTO MineralComponent (MineralGuid, ElementSymbol, Percentage) VALUES (@mineral, @symbol, @percentage)",
                    ("@mineral", mineral.Guid.ToString()), ("@symbol", component.ElementSymbol), ("@percentage", component.Percentage));
            }
        }

        /// <summary>
        /// The name is rewritten and all component rows are replaced, deleted and then reinserted
        /// from ListComponents, so a component removed from the list disappears from the file.
        /// </summary>
        private void UpdateMineral(SQLiteTransaction t, Mineral mineral)
        {
            Execute(t, "UPDATE Mineral SET Name = @name WHERE Guid = @guid", ("@guid", mineral.Guid.ToString()), ("@name", mineral.Name));
            Execute(t, "DELETE FROM MineralComponent WHERE MineralGuid = @guid", ("@guid", mineral.Guid.ToString()));
            InsertMineralComponents(t, mineral);
        }

        private IEnumerable<Recipe> ReadRecipes()
        {
            var minerals = Query("SELECT RecipeGuid, MineralGuid FROM RecipeMineral", r => (Recipe: r.GetString(0), Mineral: Guid.Parse(r.GetString(1))))
                .ToLookup(m => m.Recipe, m => m.Mineral);

            return Query("SELECT Guid, Name FROM Recipe ORDER BY Name", r => new Recipe { Guid = Guid.Parse(r.GetString(0)), Name = r.GetString(1) })
                .Select(recipe =>
                {
                    recipe.MineralGuids = minerals[recipe.Guid.ToString()].ToList();
                    return recipe;
                });
        }

        private void InsertRecipe(SQLiteTransaction t, Recipe recipe)
        {
            Execute(t, "INSERT INTO Recipe (Guid, Name) VALUES (@guid, @name)", ("@guid", recipe.Guid.ToString()), ("@name", recipe.Name));
            InsertRecipeMinerals(t, recipe);
        }

        private void InsertRecipeMinerals(SQLiteTransaction t, Recipe recipe)
        {
            foreach (var mineral in recipe.MineralGuids)
            {
                Execute(t, "INSERT INTO RecipeMineral (RecipeGuid, MineralGuid) VALUES (@recipe, @mineral)",
                    ("@recipe", recipe.Guid.ToString()), ("@mineral", mineral.ToString()));
            }
        }

        /// <summary>
        /// Uses the same replace-all approach as UpdateMineral for the recipe's mineral links.
        /// </summary>
        private void UpdateRecipe(SQLiteTransaction t, Recipe recipe)
        {
            Execute(t, "UPDATE Recipe SET Name = @name WHERE Guid = @guid", ("@guid", recipe.Guid.ToString()), ("@name", recipe.Name));
            Execute(t, "DELETE FROM RecipeMineral WHERE RecipeGuid = @guid", ("@guid", recipe.Guid.ToString()));
            InsertRecipeMinerals(t, recipe);
        }

        private IEnumerable<SolidSolution> ReadSolidSolutions()
        {
            // ORDER BY rowid returns each solid solution's range names in the order they were
            // stored, which is the order InsertCompositionalRanges wrote them.
            var ranges = Query("SELECT SolidSolutionGuid, Name FROM CompositionalRange ORDER BY rowid", r => (SolidSolution: r.GetString(0), Name: r.GetString(1)))
                .ToLookup(c => c.SolidSolution, c => c.Name);

            // Colour round-trips as the 32-bit ARGB integer, written with Color.ToArgb and read
            // back with Color.FromArgb.
            return Query("SELECT Guid, Name, Colour FROM SolidSolution ORDER BY Name",
                    r => new SolidSolution { Guid = Guid.Parse(r.GetString(0)), Name = r.GetString(1), Colour = Color.FromArgb(r.GetInt32(2)) })
                .Select(s =>
                {
                    s.CompositionalRangeNames = ranges[s.Guid.ToString()].ToList();
                    return s;
                });
        }

        private void InsertSolidSolution(SQLiteTransaction t, SolidSolution solidSolution)
        {
            Execute(t, "INSERT INTO SolidSolution (Guid, Name, Colour) VALUES (@guid, @name, @colour)",
                ("@guid", solidSolution.Guid.ToString()), ("@name", solidSolution.Name), ("@colour", solidSolution.Colour.ToArgb()));
            InsertCompositionalRanges(t, solidSolution);
        }

        private void InsertCompositionalRanges(SQLiteTransaction t, SolidSolution solidSolution)
        {
            foreach (var range in solidSolution.CompositionalRangeNames)
            {
                // Each range Id is computed by GuidUtility.Create from the solid solution's Guid
                // and the range name; it is not stored on the object.
                Execute(t, "INSERT INTO CompositionalRange (Id, SolidSolutionGuid, Name) VALUES (@id, @solidSolution, @name)",
                    ("@id", GuidUtility.Create(solidSolution.Guid, range).ToString()), ("@solidSolution", solidSolution.Guid.ToString()), ("@name", range));
            }
        }

        private void UpdateSolidSolution(SQLiteTransaction t, SolidSolution solidSolution)
        {
            Execute(t, "UPDATE SolidSolution SET Name = @name, Colour = @colour WHERE Guid = @guid",
                ("@guid", solidSolution.Guid.ToString()), ("@name", solidSolution.Name), ("@colour", solidSolution.Colour.ToArgb()));
            // Ranges are deleted and reinserted with Ids recomputed from the Guid and each current
            // name, so a renamed range gets its Id from the new name.
            Execute(t, "DELETE FROM CompositionalRange WHERE SolidSolutionGuid = @guid", ("@guid", solidSolution.Guid.ToString()));
            InsertCompositionalRanges(t, solidSolution);
        }
    }
}
