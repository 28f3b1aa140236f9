/*
 * Writes GrainElementQuant rows, each holding a grain id, an atomic number and a weight percent,
 * through BatchWriter's single command in the caller's transaction.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Spectrum;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchGrainElementQuantWriter : BatchWriter<GrainElementQuant>
    {
        public BatchGrainElementQuantWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO GrainElementQuant (GrainId, AtomicNumber, WeightPercent) VALUES (@grain, @z, @percent)";

        /// <summary>
        /// Only GrainId is converted: it is bound as Guid text, the same form in which
        /// BatchGrainWriter stores a Grain's Id.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(GrainElementQuant row) => new (string, object)[]
        {
            ("@grain", row.GrainId.ToString()), ("@z", row.AtomicNumber), ("@percent", row.WeightPercent)
        };
    }
}
