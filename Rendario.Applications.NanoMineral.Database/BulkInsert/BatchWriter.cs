/*
 * Subclasses supply the insert SQL and the parameter values for one row. WriteToDb runs that SQL
 * once per row on a single command that is bound to the connection and transaction given at
 * construction.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    /// <summary>
    /// Inserts many rows through one prepared command in the caller's transaction.
    /// </summary>
    public abstract class BatchWriter<T>
    {
        private readonly IXRayDbContext _context;
        private readonly SQLiteTransaction _transaction;

        protected BatchWriter(IXRayDbContext context, SQLiteTransaction transaction)
        {
            _context = context;
            _transaction = transaction;
        }

        protected abstract string InsertSql { get; }

        protected abstract IEnumerable<(string Name, object Value)> Values(T row);

        public void WriteToDb(IEnumerable<T> rows)
        {
            // The transaction must belong to _context.DbConnection, and that connection must
            // already be open, for example through OpenConnectionAndBeginTransaction. The writer
            // never commits or rolls back.
            using (var command = new SQLiteCommand(InsertSql, _context.DbConnection, _transaction))
            {
                foreach (var row in rows)
                {
                    // Parameters are cleared for each row so no binding carries over from the
                    // previous row; a null value becomes DBNull and is stored as NULL.
                    command.Parameters.Clear();
                    foreach (var (name, value) in Values(row))
                        command.Parameters.AddWithValue(name, value ?? System.DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
