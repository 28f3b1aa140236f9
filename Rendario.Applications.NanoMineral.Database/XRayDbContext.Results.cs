/*
 * Defines the result tables of XRayDbContext and the grain reader. CreateResultTables, which the
 * constructor calls, builds each DbTable from a select query and an insert. None of these tables
 * gets a delete or an update, so saving a removed or updated result row throws. ReadGrains
 * assembles grains from five tables: it loads compositional ranges, modal mineralogy records and
 * associations in full into a dictionary and lookups, then joins Grain with GrainProperty and
 * attaches the related records by grain Id. Guid keys are stored as text and parsed back with
 * Guid.Parse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// The measurement results: tile sets, regions of interest, the per-pixel lookup and the
    /// grains. Grains and their records are written by the BulkInsert writers.
    /// </summary>
    public partial class XRayDbContext
    {
        public DbTable<TileSet> TileSets { get; private set; }
        public DbTable<RegionOfInterest> RegionsOfInterest { get; private set; }
        public DbTable<ModalMinRoiRecord> RoiModalMinRecords { get; private set; }
        public DbTable<MeasuredPoint> MeasuredPoints { get; private set; }
        public DbTable<PixelClassificationLookup> PixelClassificationLookup { get; private set; }

        /// <summary>
        /// Called once from the constructor after the reference tables are built, so SaveChanges
        /// writes these tables after those, in the order listed here.
        /// </summary>
        private void CreateResultTables()
        {
            // Description may be null: a NULL column reads back as null, and a null property is
            // written as NULL through Execute.
            TileSets = Table(
                () => Query("SELECT Id, Description FROM TileSet", r => new TileSet { Id = Guid.Parse(r.GetString(0)), Description = r.IsDBNull(1) ? null : r.GetString(1) }),
                (t, e) => Execute(t, "INSERT INTO TileSet (Id, Description) VALUES (@id, @description)", ("@id", e.Id.ToString()), ("@description", e.Description)));

            // RoiNumber is column 2 and the rectangle starts at column 3, so ReadRectangle reads
            // X, Y, Width and Height from columns 3 to 6.
            RegionsOfInterest = Table(
                () => Query("SELECT Id, TileSetId, RoiNumber, X, Y, Width, Height FROM RegionOfInterest",
                    r => new RegionOfInterest(Guid.Parse(r.GetString(1)), ReadRectangle(r, 3), r.GetInt32(2)) { Id = Guid.Parse(r.GetString(0)) }),
                (t, e) => Execute(t, "INSERT INTO RegionOfInterest (Id, TileSetId, RoiNumber, X, Y, Width, Height) VALUES (@id, @tileSet, @roi, @x, @y, @width, @height)",
                    ("@id", e.Id.ToString()), ("@tileSet", e.TileSetId.ToString()), ("@roi", e.RoiNumber),
                    ("@x", e.Area.X), ("@y", e.Area.Y), ("@width", e.Area.Width), ("@height", e.Area.Height)));

            RoiModalMinRecords = Table(
                () => Query("SELECT Id, TileSetId, CompositionalRangeId, RegionOfInterestId, AreaMicronsSquared FROM RoiModalMinRecord",
                    r => new ModalMinRoiRecord
                    {
                        Id = Guid.Parse(r.GetString(0)), TileSetId = Guid.Parse(r.GetString(1)), CompositionalRangeId = Guid.Parse(r.GetString(2)),
                        RegionOfInterestId = Guid.Parse(r.GetString(3)), AreaMicronsSquared = r.GetDouble(4)
                    }),
                (t, e) => Execute(t, "INSERT INTO RoiModalMinRecord (Id, TileSetId, CompositionalRangeId, RegionOfInterestId, AreaMicronsSquared) VALUES (@id, @tileSet, @range, @roi, @area)",
                    ("@id", e.Id.ToString()), ("@tileSet", e.TileSetId.ToString()), ("@range", e.CompositionalRangeId.ToString()),
                    ("@roi", e.RegionOfInterestId.ToString()), ("@area", e.AreaMicronsSquared)));

            // Unlike the other result tables, MeasuredPoint keys are integers and are bound
            // without conversion.
            MeasuredPoints = Table(
                () => Query("SELECT Id, RawSpectrumId, LiveTime, RealTime, IsLongAcquisition FROM MeasuredPoint", ReadMeasuredPoint),
                (t, e) => Execute(t, "INSERT INTO MeasuredPoint (Id, RawSpectrumId, LiveTime, RealTime, IsLongAcquisition) VALUES (@id, @spectrum, @live, @real, @long)",
                    ("@id", e.Id), ("@spectrum", e.RawSpectrumId), ("@live", e.LiveTime), ("@real", e.RealTime), ("@long", e.IsLongAcquisition)));

            // Each lookup row gets its MeasuredPoint through an inner join, so a lookup row whose
            // MeasuredPointId matches no MeasuredPoint is not returned. A NULL GrainId reads as
            // Guid.Empty, and Guid.Empty is written back as NULL, so the two forms round-trip.
            PixelClassificationLookup = Table(
                () => Query("SELECT l.GlobalPositionX, l.GlobalPositionY, l.GrainId, m.Id, m.RawSpectrumId, m.LiveTime, m.RealTime, m.IsLongAcquisition " +
                            "FROM PixelClassificationLookup l JOIN MeasuredPoint m ON m.Id = l.MeasuredPointId",
                    r => new PixelClassificationLookup
                    {
                        GlobalPositionX = r.GetInt32(0), GlobalPositionY = r.GetInt32(1), GrainId = r.IsDBNull(2) ? Guid.Empty : Guid.Parse(r.GetString(2)),
                        MeasuredPointId = r.GetInt32(3), MeasuredPoint = ReadMeasuredPoint(r, 3)
                    }),
                (t, e) => Execute(t, "INSERT INTO PixelClassificationLookup (GlobalPositionX, GlobalPositionY, GrainId, MeasuredPointId) VALUES (@x, @y, @grain, @point)",
                    ("@x", e.GlobalPositionX), ("@y", e.GlobalPositionY), ("@grain", e.GrainId == Guid.Empty ? null : e.GrainId.ToString()), ("@point", e.MeasuredPointId)));
        }

        /// <summary>
        /// Reads from columns 0 to 4, the column layout of the MeasuredPoints query.
        /// </summary>
        private static MeasuredPoint ReadMeasuredPoint(IDataRecord r) => ReadMeasuredPoint(r, 0);

        /// <summary>
        /// first is the column index of Id, and the next four columns must hold RawSpectrumId,
        /// LiveTime, RealTime and IsLongAcquisition in that order. The pixel lookup query passes 3,
        /// so columns 3 to 7 are read.
        /// </summary>
        private static MeasuredPoint ReadMeasuredPoint(IDataRecord r, int first) => new MeasuredPoint
        {
            Id = r.GetInt32(first), RawSpectrumId = r.GetInt32(first + 1), LiveTime = r.GetDouble(first + 2), RealTime = r.GetDouble(first + 3),
            IsLongAcquisition = r.GetBoolean(first + 4)
        };

        /// <summary>
        /// Reads four consecutive integer columns, starting at first, as X, Y, Width and Height.
        /// </summary>
        internal static Rectangle ReadRectangle(IDataRecord r, int first)
            => new Rectangle(r.GetInt32(first), r.GetInt32(first + 1), r.GetInt32(first + 2), r.GetInt32(first + 3));

        /// <summary>
        /// The stored grains with their properties, compositional range, modal mineralogy records
        /// and associations.
        /// </summary>
        public IEnumerable<Grain> GrainsWithProperties() => ReadGrains(null, null);

        /// <summary>
        /// The grains of one particle, or all grains where particleId is null, whose bounds meet
        /// the area, or all where area is null.
        /// </summary>
        public List<Grain> ReadGrains(Guid? particleId, Rectangle? area)
        {
            // Every compositional range, modal mineralogy record and association is loaded
            // whatever particleId is; the particle filter applies only to the Grain query. A grain
            // with no records gets an empty list, because a lookup returns an empty sequence for a
            // missing key.
            var ranges = Query("SELECT Id, SolidSolutionGuid, Name FROM CompositionalRange",
                    r => new SolidSolutionCompositionalRange { Id = Guid.Parse(r.GetString(0)), SolidSolutionGuid = Guid.Parse(r.GetString(1)), Name = r.GetString(2) })
                .ToDictionary(c => c.Id);
            var modalMin = Query("SELECT Id, GrainId, CompositionalRangeId, WeightFraction FROM ModalMinRecord",
                    r => new ModalMinRecord { Id = Guid.Parse(r.GetString(0)), GrainId = Guid.Parse(r.GetString(1)), CompositionalRangeId = Guid.Parse(r.GetString(2)), WeightFraction = r.GetDouble(3) })
                .ToLookup(m => m.GrainId);
            // Associations are grouped by GrainId only, so a grain that appears only as
            // AssociatedGrainId does not get those rows in its Associations.
            var associations = Query("SELECT Id, GrainId, AssociatedGrainId, SharedBoundaryPixels FROM GrainAssociation",
                    r => new GrainAssociation { Id = Guid.Parse(r.GetString(0)), GrainId = Guid.Parse(r.GetString(1)), AssociatedGrainId = Guid.Parse(r.GetString(2)), SharedBoundaryPixels = r.GetInt64(3) })
                .ToLookup(a => a.GrainId);

            // A null particleId is bound as DBNull, which makes @particle IS NULL true, so every
            // grain is returned. The inner join drops any grain that has no GrainProperty row.
            var grains = Query("SELECT g.Id, g.ParticleId, g.CompositionalRangeId, g.X, g.Y, g.Width, g.Height, p.AreaPixels, p.AreaMicronsSquared, p.IsLongAcquisition " +
                               "FROM Grain g JOIN GrainProperty p ON p.GrainId = g.Id WHERE @particle IS NULL OR g.ParticleId = @particle",
                r =>
                {
                    var id = Guid.Parse(r.GetString(0));
                    var rangeId = Guid.Parse(r.GetString(2));
                    // A range Id not found in CompositionalRange leaves range null, and the grain
                    // then gets a placeholder range that holds only that Id.
                    ranges.TryGetValue(rangeId, out var range);
                    return new Grain
                    {
                        Id = id, ParticleId = Guid.Parse(r.GetString(1)), CompositionalRangeId = rangeId,
                        CompositionalRange = range ?? new SolidSolutionCompositionalRange { Id = rangeId },
                        Bounds = ReadRectangle(r, 3),
                        PropertyData = new GrainProperty { GrainId = id, AreaPixels = r.GetInt64(7), AreaMicronsSquared = r.GetDouble(8), IsLongAcquisition = r.GetBoolean(9) },
                        ModalMinRecords = modalMin[id].ToList(),
                        Associations = associations[id].ToList()
                    };
                },
                ("@particle", particleId?.ToString()));

            // The area filter runs in memory after the query. Rectangle.IntersectsWith needs a
            // positive overlap: a grain at (0,0,10,10) checked against the area (10,0,5,5) is
            // excluded because 10 < 10 is false, and a rectangle with zero width never intersects.
            return area.HasValue ? grains.Where(g => g.Bounds.IntersectsWith(area.Value)).ToList() : grains;
        }
    }
}
