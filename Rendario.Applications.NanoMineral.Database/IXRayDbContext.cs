using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SQLite;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// One connection to a mineral database file.
    /// </summary>
    public interface IXRayDbContext : IMreDbContext
    {
        /// <summary>
        /// Closed until a read, a save or OpenConnectionAndBeginTransaction opens it.
        /// </summary>
        SQLiteConnection DbConnection { get; }

        SQLiteTransaction OpenConnectionAndBeginTransaction();

        void SetupLargePageSize(bool largePages);

        DbTable<TileSet> TileSets { get; }
        DbTable<RegionOfInterest> RegionsOfInterest { get; }
        DbTable<ModalMinRoiRecord> RoiModalMinRecords { get; }
        DbTable<MeasuredPoint> MeasuredPoints { get; }
        DbTable<PixelClassificationLookup> PixelClassificationLookup { get; }

        IEnumerable<Grain> GrainsWithProperties();
        List<Grain> ReadGrains(Guid? particleId, Rectangle? area);
    }
}
