/*
 * Writes ParticleMineralProperty rows through BatchWriter. Each row holds an area and a weight
 * fraction for one compositional range within one particle.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchParticleMineralPropertyWriter : BatchWriter<ParticleMineralProperty>
    {
        public BatchParticleMineralPropertyWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO ParticleMineralProperty (Id, ParticleId, CompositionalRangeId, AreaMicronsSquared, WeightFraction) VALUES (@id, @particle, @range, @area, @weight)";

        /// <summary>
        /// The three Guid columns are bound as strings, the form the other writers and
        /// XRayDbContext use for Guid keys; WriteToDb turns any null value into DBNull.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(ParticleMineralProperty row) => new (string, object)[]
        {
            ("@id", row.Id.ToString()), ("@particle", row.ParticleId.ToString()), ("@range", row.CompositionalRangeId.ToString()), ("@area", row.AreaMicronsSquared), ("@weight", row.WeightFraction)
        };
    }
}
