/*
 * Writes ModalMinRecord rows through BatchWriter. ReadGrains later reads this table back and
 * attaches the records to each Grain, grouped by GrainId.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchGrainModalMinWriter : BatchWriter<ModalMinRecord>
    {
        public BatchGrainModalMinWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO ModalMinRecord (Id, GrainId, CompositionalRangeId, WeightFraction) VALUES (@id, @grain, @range, @weight)";

        /// <summary>
        /// Id, GrainId and CompositionalRangeId are stored as Guid text because ReadGrains parses
        /// all three with Guid.Parse.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(ModalMinRecord row) => new (string, object)[]
        {
            ("@id", row.Id.ToString()), ("@grain", row.GrainId.ToString()), ("@range", row.CompositionalRangeId.ToString()), ("@weight", row.WeightFraction)
        };
    }
}
