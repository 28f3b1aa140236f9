/*
 * Writes the GrainProperty row of each grain through BatchWriter. ReadGrains inner-joins Grain to
 * this table, so a grain without a row here is left out of its results.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchGrainPropertyWriter : BatchWriter<GrainProperty>
    {
        public BatchGrainPropertyWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO GrainProperty (GrainId, AreaPixels, AreaMicronsSquared, IsLongAcquisition) VALUES (@grain, @pixels, @area, @long)";

        /// <summary>
        /// The bound types match what ReadGrains reads back: Int64 for pixels, Double for area,
        /// Boolean for the flag.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(GrainProperty row) => new (string, object)[]
        {
            ("@grain", row.GrainId.ToString()), ("@pixels", row.AreaPixels), ("@area", row.AreaMicronsSquared), ("@long", row.IsLongAcquisition)
        };
    }
}
