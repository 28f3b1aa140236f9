/*
 * Writes Grain rows through BatchWriter, flattening each grain's Bounds rectangle into the X, Y,
 * Width and Height columns.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;

namespace Rendario.Applications.NanoMineral.Database.BulkInsert
{
    public class BatchGrainWriter : BatchWriter<Grain>
    {
        public BatchGrainWriter(IXRayDbContext context, SQLiteTransaction transaction) : base(context, transaction)
        {
        }

        protected override string InsertSql => "INSERT INTO Grain (Id, ParticleId, CompositionalRangeId, X, Y, Width, Height) VALUES (@id, @particle, @range, @x, @y, @width, @height)";

        /// <summary>
        /// The column order X, Y, Width, Height is what ReadRectangle expects when ReadGrains
        /// rebuilds Bounds from columns 3 to 6. ParticleId is the column that ReadGrains filters
        /// on.
        /// </summary>
        protected override IEnumerable<(string Name, object Value)> Values(Grain row) => new (string, object)[]
        {
            ("@id", row.Id.ToString()), ("@particle", row.ParticleId.ToString()), ("@range", row.CompositionalRangeId.ToString()), ("@x", row.Bounds.X), ("@y", row.Bounds.Y), ("@width", row.Bounds.Width), ("@height", row.Bounds.Height)
        };
    }
}
