/*
 * Declares the database access used by classification: reads that may run on many threads at once,
 * and bulk writes of grains, particle properties, modal mineralogy, weight summaries and element
 * quantities. The long reads take a CancellationToken. The writers take whole collections at once
 * rather than single records.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Nano.BasicTypes.Models.Particles;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Spectrum;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace Nano.Database
{
    /// <summary>
    /// Reads a measurement database from many threads at once and writes classification results
    /// to it in bulk.
    /// </summary>
    public interface IReadWriteContextManager
    {
        string GetXrayFilenameForDbConnection();

        /// <summary>
        /// Returns an IDisposable, so a caller can hold it for the span of a using block.
        /// </summary>
        IDisposable EnterReadLock();

        /// <summary>
        /// lookupCache is a ConcurrentDictionary, so a single cache can be shared by calls on
        /// several threads and reused between them.
        /// </summary>
        IReadOnlyList<IClassifiedGrainPoint> GetClassifiedPointsOverlappingBounds(Guid particleId, Point topLeft, Point bottomRight,
            ConcurrentDictionary<Guid, SolidSolutionCompositionalRangeId> lookupCache, GrainSourceXrayLoad xrayType, bool populatePositionOnly,
            IStitchInformation stitchInformation, CancellationToken cancellationToken);

        Particle GetParticleForPosition(Guid tilesetId, Point position);

        List<Grain> GetGrainsForParticle(Guid particleId, Rectangle intersectedScreenAndParticleBoundingBox);

        ICollection<ReadWriteContextManager.GlobalXrayPosition> FindXraysInsideBounds(Rectangle r, bool longCountOnly);

        /// <summary>
        /// Besides the grains, it returns the range lookup and the tileset description through out
        /// parameters.
        /// </summary>
        ICollection<Grain> LoadGrainsAndProperties(CancellationToken loaderCancellation,
            out Dictionary<Guid, SolidSolutionCompositionalRangeId> solidSolutionCompositionalRangeTypeSafeLookup, out string tilesetDescription, bool longCountOnly);

        void SaveBulkModalMineralogy(Guid tilesetId, Dictionary<SolidSolutionCompositionalRangeId, VolumeWeight> rawBulkMineralogy);

        /// <summary>
        /// The bags are passed by ref, so an implementation can replace the caller's bag objects as
        /// well as read them.
        /// </summary>
        void WriteGrainData(ref ConcurrentBag<Grain> grainsToWrite, ref ConcurrentBag<ParticleMineralProperty> particleMineralProperties,
            ParticleWeightFactory particleWeightFactory, ref ConcurrentBag<ParticleSizeMetrics> newParticleSizeMetrics);

        void WriteParticleWeightSummary(IEnumerable<ParticleCompositionProperty> particleCompositionSummaryData);

        void WriteBatchGrainElementQuant(IEnumerable<GrainElementQuant> grainElementQuants);

        void Shutdown();
    }
}
