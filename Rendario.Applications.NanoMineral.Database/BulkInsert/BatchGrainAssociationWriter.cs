/*
 * Maps each GrainAssociation to one insert into the GrainAssociation table, which BatchWriter runs
 * row by row inside the caller's transaction. Guid keys go in as their string form, matching how
 * ReadGrains parses them back with Guid.Parse.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchGrainAssociationWriter : BatchWriter<GrainAssociation>
    {
        public BatchGrainAssociationWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO GrainAssociation (Id, GrainId, AssociatedGrainId, SharedBoundaryPixels) VALUES (@id, @grain, @other, @boundary)";

        /// <summary>
        /// SharedBoundaryPixels is bound as it is; ReadGrains reads it back with GetInt64.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(GrainAssociation row) => new (string, object)[]
        {
            ("@id", row.Id.ToString()), ("@grain", row.GrainId.ToString()), ("@other", row.AssociatedGrainId.ToString()), ("@boundary", row.SharedBoundaryPixels)
        };
    }
}
