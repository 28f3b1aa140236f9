/*
 * Gives one reader thread its own read-mode IXRayDbContext and the queries it runs on it. The
 * connection is made through the factory on the first access to RawContext. Every access first
 * checks the shared shutdown event, so once that event is set no query starts and no new
 * connection opens. WaitToShutdown then closes the connection if one was made.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.Database;

namespace Nano.Database
{
    /// <summary>
    /// One reader thread's read-only connection to the measurement database. It is opened on first
    /// use and closed by WaitToShutdown, after which it is not used again.
    /// </summary>
    internal class ThreadContextAccess
    {
        private readonly IXRayDbContextFactory _factory;
        private readonly EventWaitHandle _shutdownEvent;
        /// <summary>
        /// Lazy built from a factory runs Connect once even under concurrent access; if Connect
        /// throws, the same exception is rethrown on every later access.
        /// </summary>
        private readonly Lazy<IXRayDbContext> _context;

        public ThreadContextAccess(IXRayDbContextFactory factory, EventWaitHandle shutdownEvent, int threadContextNumber)
        {
            _factory = factory;
            _shutdownEvent = shutdownEvent;
            ThreadContextNumber = threadContextNumber;
            _context = new Lazy<IXRayDbContext>(() => _factory.Connect(DbConnectMode.Read));
        }

        public int ThreadContextNumber { get; }

        public IXRayDbContext RawContext
        {
            get
            {
                // WaitOne(0) tests the event without blocking. It comes before Value, so no
                // connection is opened after shutdown.
                if (_shutdownEvent.WaitOne(0))
                    throw new ObjectDisposedException(nameof(ThreadContextAccess), "The database is being written; read contexts are shut down");

                return _context.Value;
            }
        }

        /// <summary>
        /// Closes the connection. The caller holds the write lock, so no read is running on it.
        /// </summary>
        public void WaitToShutdown()
        {
            // IsValueCreated avoids opening a connection just to close it.
            if (_context.IsValueCreated)
                _context.Value.Dispose();
        }

        /// <summary>
        /// The particle of the grain classified at the position, or null where none is.
        /// </summary>
        public Particle GetParticleForPosition(Point position)
        {
            // The cast to Guid? makes FirstOrDefault give null rather than Guid.Empty when no
            // pixel matches.
            var grainId = RawContext.PixelClassificationLookup
                .Where(p => p.GlobalPositionX == position.X && p.GlobalPositionY == position.Y && p.GrainId != Guid.Empty)
                .Select(p => (Guid?)p.GrainId)
                .FirstOrDefault();
            if (grainId == null)
                return null;

            var grain = RawContext.ReadGrains(null, null).FirstOrDefault(g => g.Id == grainId);
            // Only the Id of the returned Particle is set.
            return grain == null ? null : new Particle { Id = grain.ParticleId };
        }

        public List<Grain> GetGrainsForParticle(Guid particleId, Rectangle bounds) => RawContext.ReadGrains(particleId, bounds);

        /// <summary>
        /// The classified pixels of the particle's grains inside the corners (inclusive), taken
        /// from the chosen acquisitions, with positions mapped by the stitch information.
        /// </summary>
        public IReadOnlyList<IClassifiedGrainPoint> GetClassifiedPointsOverlappingBounds(Guid particleId, Point topLeft, Point bottomRight,
            ConcurrentDictionary<Guid, SolidSolutionCompositionalRangeId> lookupCache, GrainSourceXrayLoad xrayType, bool populatePositionOnly,
            IStitchInformation stitchInformation, CancellationToken cancellationToken)
        {
            // The +1 makes both corners inclusive. For example, topLeft (10,20) and bottomRight
            // (12,21) give a 3-by-2 rectangle, and Contains accepts x from 10 to 12 and y from 20
            // to 21.
            var bounds = Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X + 1, bottomRight.Y + 1);
            // ToDictionary throws ArgumentException if ReadGrains returns the same grain id twice.
            var rangeByGrain = RawContext.ReadGrains(particleId, bounds).ToDictionary(g => g.Id, g => g.CompositionalRangeId);

            var points = new List<IClassifiedGrainPoint>();
            // Every pixel row of the context is walked. The grain lookup and the rectangle test
            // keep only this particle's pixels inside the bounds.
            foreach (var pixel in RawContext.PixelClassificationLookup)
            {
                // Cancellation is checked for each pixel, so a long walk stops soon after it is
                // requested.
                cancellationToken.ThrowIfCancellationRequested();
                if (!rangeByGrain.TryGetValue(pixel.GrainId, out var rangeId) || !bounds.Contains(pixel.GlobalPositionX, pixel.GlobalPositionY))
                    continue;
                // Any other xrayType value keeps both long and short acquisitions.
                if (xrayType == GrainSourceXrayLoad.LongAcquisitionOnly && !pixel.MeasuredPoint.IsLongAcquisition)
                    continue;
                if (xrayType == GrainSourceXrayLoad.ShortAcquisitionOnly && pixel.MeasuredPoint.IsLongAcquisition)
                    continue;

                var global = new Point(pixel.GlobalPositionX, pixel.GlobalPositionY);
                // Without stitch information the global position is kept. GetOrAdd makes points
                // with the same range id share the one instance stored in lookupCache.
                points.Add(new ClassifiedGrainPoint(stitchInformation?.FromGlobal(global) ?? global,
                    lookupCache.GetOrAdd(rangeId, id => new SolidSolutionCompositionalRangeId(id)),
                    populatePositionOnly ? null : pixel.MeasuredPoint));
            }

            return points;
        }

        /// <summary>
        /// Immutable carrier for one result point; MeasuredPoint is null when only positions were
        /// asked for.
        /// </summary>
        private sealed class ClassifiedGrainPoint : IClassifiedGrainPoint
        {
            public ClassifiedGrainPoint(Point position, SolidSolutionCompositionalRangeId compositionalRangeId, MeasuredPoint measuredPoint)
            {
                Position = position;
                CompositionalRangeId = compositionalRangeId;
                MeasuredPoint = measuredPoint;
            }

            public Point Position { get; }
            public SolidSolutionCompositionalRangeId CompositionalRangeId { get; }
            public MeasuredPoint MeasuredPoint { get; }
        }
    }
}
