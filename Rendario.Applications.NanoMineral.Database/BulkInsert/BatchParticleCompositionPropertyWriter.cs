/*
 * Writes ParticleCompositionProperty rows, each holding one weight percent for one atomic number
 * of a particle, through BatchWriter in the caller's transaction.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchParticleCompositionPropertyWriter : BatchWriter<ParticleCompositionProperty>
    {
        public BatchParticleCompositionPropertyWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO ParticleCompositionProperty (ParticleId, AtomicNumber, WeightPercent) VALUES (@particle, @z, @percent)";

        /// <summary>
        /// ParticleId is bound as Guid text; AtomicNumber and WeightPercent are bound with their
        /// own .NET types.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(ParticleCompositionProperty row) => new (string, object)[]
        {
            ("@particle", row.ParticleId.ToString()), ("@z", row.AtomicNumber), ("@percent", row.WeightPercent)
        };
    }
}
