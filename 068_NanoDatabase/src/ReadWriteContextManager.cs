/*
 * Coordinates database access between many reader threads and occasional bulk writers for one
 * measurement database. Each reader thread lazily gets its own context from a ThreadLocal, and
 * holds a shared read lock of a recursive ReaderWriterLockSlim for the length of each query. A
 * write takes the exclusive lock, signals a shared shutdown event and waits for every tracked
 * thread context. It then runs on a new write connection from the factory, resets the event and
 * replaces the ThreadLocal, so readers build fresh contexts on their next call. Grain writes sort
 * their rows in background tasks and insert them in one transaction.
 */
using Rendario.Applications.NanoMineral.BasicTypes.Models.Classification;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Applications.NanoMineral.Database.BulkInsert;
using Nano.Utils.Common.Collections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nano.BasicTypes.Models.Particles;
using Nano.Utils.Common.Databases;
using Rendario.Applications.NanoMineral.BasicTypes.Classification;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Reports;
using Rendario.Applications.NanoMineral.BasicTypes.Models.Spectrum;

namespace Nano.Database
{

    public class ReadWriteContextManager : IReadWriteContextManager, IDisposable
    {
        /// <summary>
        /// Supplies the contexts that reader threads create and the separate write connections that
        /// write actions open.
        /// </summary>
        private readonly IXRayDbContextFactory _xrayDbFactory;        
        /// <summary>
        /// Holds one context per reader thread; the whole ThreadLocal is replaced after each write,
        /// so a context never outlives the write that shut it down.
        /// </summary>
        private ThreadLocal<ThreadContextAccess> _threadContext;
        /// <summary>
        /// Readers share this lock and writers take it exclusively; entering the write lock waits
        /// until every open read scope has been disposed.
        /// </summary>
        private ReaderWriterLockSlim _readWriteLock;
        /// <summary>
        /// Given to each thread context; it is set while reader contexts must shut down and reset
        /// once a write is done.
        /// </summary>
        private EventWaitHandle _shutdownEvent;
        /// <summary>
        /// Counter for numbering contexts, never reset, so the numbers stay unique across
        /// ThreadLocal rebuilds: the first two reader threads get 1 and 2, and after a write the
        /// next reader gets 3.
        /// </summary>
        private int _threadContextNumber;


        public ReadWriteContextManager(IXRayDbContextFactory xrayDbFactory)
        {
            // Recursion support lets a thread that already holds a read scope, for example from
            // EnterReadLock, call the read methods below without deadlocking. A thread holding a
            // read lock still cannot take the write lock, so write methods must not be called
            // inside a read scope.
            _readWriteLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            _xrayDbFactory = xrayDbFactory;
            // The factory lambda runs only when a thread first reads Value, after the constructor
            // has finished, so it sees the shutdown event created on the next line.
            _threadContext = CreateThreadLocalContexts();
            _shutdownEvent = new ManualResetEvent(initialState: false);
        }

        /// <summary>
        /// Signals every context created so far and blocks until each returns from WaitToShutdown.
        /// Unlike a write, it does not take the lock and leaves the event set afterwards.
        /// </summary>
        public void Shutdown()
        {
            _shutdownEvent.Set();
            _threadContext.Values.ToList().ForEach(t => t.WaitToShutdown());
        }

        private ThreadLocal<ThreadContextAccess> CreateThreadLocalContexts()
        {
            // trackAllValues is required so that Values can list the contexts of every thread for
            // the shutdown wait.
            return new ThreadLocal<ThreadContextAccess>(() =>
            {
                var threadContextNumber = Interlocked.Increment(ref _threadContextNumber);
                return new ThreadContextAccess(_xrayDbFactory, _shutdownEvent, threadContextNumber);
            }, trackAllValues: true);
        }

        /// <summary>
        /// Creates the calling thread's context on first use; callers read it only while holding a
        /// read lock, so a write cannot replace the ThreadLocal mid-query.
        /// </summary>
        private ThreadContextAccess GetThreadLocalContext()
        {
            return _threadContext.Value;
        }


        #region Public Members

        /// <summary>
        /// Reads the file name through the calling thread's own connection, under the read lock.
        /// </summary>
        public string GetXrayFilenameForDbConnection()
        {
            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                return c.RawContext.DbConnection.GetXrayFilenameForDbConnection();
            }                       
        }




        /// <summary>
        /// Plain value copy of one measured point: its global pixel position, raw spectrum id, live
        /// and real times and long-acquisition flag.
        /// </summary>
        public struct GlobalXrayPosition
        {
            public int GlobalPositionX { get; set; }
            public int GlobalPositionY { get; set; }
            public int RawSpectrumId { get; set; }
            public double LiveTime { get; set; }
            public double RealTime { get; set; }
            public bool WasLongAcquistion { get; set; }
        }

        /// <summary>
        /// Returns a scope that holds the shared lock until disposed, so a caller can group several
        /// reads without a write running between them. It must be disposed on the same thread,
        /// because ReaderWriterLockSlim locks are owned by the thread that entered them.
        /// </summary>
        public IDisposable EnterReadLock()
        {
            return new ContextReadLock(_readWriteLock);
        }


        /// <summary>
        /// Forwards to the thread's context under the read lock; the shared lookupCache is a
        /// ConcurrentDictionary, so several reader threads can fill it at once.
        /// </summary>
        public IReadOnlyList<IClassifiedGrainPoint> GetClassifiedPointsOverlappingBounds(Guid particleId, Point topLeft, Point bottomRight, ConcurrentDictionary<Guid, SolidSolutionCompositionalRangeId> lookupCache, 
            GrainSourceXrayLoad xrayType, bool populatePositionOnly, IStitchInformation stitchInformation, CancellationToken cancellationToken)
        {
            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                return c.GetClassifiedPointsOverlappingBounds(particleId, topLeft, bottomRight, lookupCache, xrayType,
                    populatePositionOnly, stitchInformation, cancellationToken);
            }
        }

        public Particle GetParticleForPosition(Guid tilesetId, Point position)
        {
            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                return c.GetParticleForPosition(position);
            }
        }

        /// <summary>
        /// Delegates to the thread context; the lock is held until the returned list has been
        /// produced.
        /// </summary>
        public List<Grain> GetGrainsForParticle(Guid particleId, Rectangle intersectedScreenAndParticleBoundingBox)
        {
            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                return c.GetGrainsForParticle(particleId, intersectedScreenAndParticleBoundingBox);
            }
        }

        /// <summary>
        /// Collects every classified pixel inside r, using a half-open test: Left and Top are
        /// inclusive, Right and Bottom exclusive. For a rectangle at (10, 20) of size 5×5, X runs
        /// 10–14 and Y runs 20–24.
        /// </summary>
        public ICollection<GlobalXrayPosition> FindXraysInsideBounds(Rectangle r, bool longCountOnly)
        {
            var locationsFound = new LinkedList<GlobalXrayPosition>();

            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                var rawContext = c.RawContext;
                // A context's connection may be closed between calls, so it is opened before
                // querying.
                if (rawContext.DbConnection.State == System.Data.ConnectionState.Closed)
                {
                    rawContext.DbConnection.Open();
                }

                var pixelClassificationsInsideTheBounds = rawContext.PixelClassificationLookup.Where(pcl =>
                    pcl.GlobalPositionX >= r.Left && pcl.GlobalPositionY >= r.Top &&
                    pcl.GlobalPositionX < r.Right && pcl.GlobalPositionY < r.Bottom);                   

                // The long-acquisition filter is added onto the same query before it runs,
                // narrowing the rows rather than filtering afterwards.
                if (longCountOnly)
                {
                    pixelClassificationsInsideTheBounds = pixelClassificationsInsideTheBounds.Where(pcl =>
                        pcl.MeasuredPoint.IsLongAcquisition);
                }

                var valuesInsideBounds = pixelClassificationsInsideTheBounds
                    .Select(pcl => new
                    {
                        pcl.GlobalPositionX,
                        pcl.GlobalPositionY,
                        pcl.MeasuredPoint.RawSpectrumId,
                        pcl.MeasuredPoint.LiveTime,
                        pcl.MeasuredPoint.RealTime,
                        pcl.MeasuredPoint.IsLongAcquisition
                    });

                // ToList runs the query while the read lock is still held, so no write can replace
                // the context during enumeration.
                var valuesToLoad = valuesInsideBounds.ToList();

                foreach (var location in valuesToLoad)
                {
                    var globalXrayPosition = new GlobalXrayPosition
                    {
                        GlobalPositionX = location.GlobalPositionX,
                        GlobalPositionY = location.GlobalPositionY,
                        RawSpectrumId = location.RawSpectrumId,
                        LiveTime = location.LiveTime,
                        RealTime = location.RealTime,
                        WasLongAcquistion = location.IsLongAcquisition
                    };

                    locationsFound.AddLast(globalXrayPosition);
                }
            }
            return locationsFound;
        }


        /// <summary>
        /// Streams every grain with its properties into a list and records, for each distinct
        /// compositional range id, its type-safe id. The description comes from the first tile set,
        /// falling back to "Unknown" when there is none or its description is null.
        /// </summary>
        public ICollection<Grain> LoadGrainsAndProperties(CancellationToken loaderCancellation,
            out Dictionary<Guid, SolidSolutionCompositionalRangeId> solidSolutionCompositionalRangeTypeSafeLookup,
            out string tilesetDescription,
            bool longCountOnly)
        {
            solidSolutionCompositionalRangeTypeSafeLookup = new Dictionary<Guid, SolidSolutionCompositionalRangeId>();
            var grains = new LinkedList<Grain>();

            using (var l = new ContextReadLock(_readWriteLock))
            {
                var c = GetThreadLocalContext();
                var context = c.RawContext;
                var tileSet = context.TileSets.FirstOrDefault();
                tilesetDescription = tileSet?.Description ?? "Unknown";
                var gwp = context.GrainsWithProperties();
                if (longCountOnly)
                {
                    gwp = gwp.Where(g => g.PropertyData.IsLongAcquisition);
                }
                using (var enumerator = gwp.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // Cancellation is checked once per grain, so a long load stops at the next
                        // grain and throws OperationCanceledException.
                        if (loaderCancellation.IsCancellationRequested)
                        {
                            loaderCancellation.ThrowIfCancellationRequested();
                        }
                        var g = enumerator.Current;
                        grains.AddLast(g);
                       
                        // Only the first grain seen for a range id fills the lookup; later grains
                        // with the same id reuse that entry.
                        if (!solidSolutionCompositionalRangeTypeSafeLookup.ContainsKey(g.CompositionalRangeId))
                        {
                            solidSolutionCompositionalRangeTypeSafeLookup[g.CompositionalRangeId] =
                                g.CompositionalRange.GetTypeSafeId;
                        }                        
                    }
                }
            }

            return grains;
        }

        /// <summary>
        /// Finds or creates the region of interest covering the whole measurement, then appends one
        /// record per mineral with its area in square microns. The write runs with readers shut
        /// down; existing records for that region are not removed here, and an empty dictionary
        /// still creates the region.
        /// </summary>
        public void SaveBulkModalMineralogy(Guid tilesetId, Dictionary<SolidSolutionCompositionalRangeId, VolumeWeight> rawBulkMineralogy)
        {
            void BulkSaveAction()
            {
                using (var scopedNewDbConnection = _xrayDbFactory.Connect(DbConnectMode.Write))
                {
                    var bulkModalMineralogyRoi = scopedNewDbConnection.RegionsOfInterest.FirstOrDefault(roi =>
                        roi.TileSetId == tilesetId &&
                        roi.RoiNumber == RegionOfInterest.EntireMeasurementRoiCode);

                    // The new region is saved on its own first, so it exists before the records
                    // that reference it are added.
                    if (bulkModalMineralogyRoi == null)
                    {
                        bulkModalMineralogyRoi = new RegionOfInterest(tileSetId: tilesetId, area: Rectangle.Empty);
                        scopedNewDbConnection.RegionsOfInterest.Add(bulkModalMineralogyRoi);
                        scopedNewDbConnection.SaveChanges();
                    }
                    

                    var modalMinRois = new List<ModalMinRoiRecord>();
                    foreach (var kvp in rawBulkMineralogy)
                    {
                        var solidSolutionCompositionalRange = kvp.Key;
                        var areaMicronsSquared = kvp.Value.AreaMicronsSquare;

                        modalMinRois.Add(new ModalMinRoiRecord(tilesetId, solidSolutionCompositionalRange, bulkModalMineralogyRoi,
                            areaMicronsSquared));
                    }

                    scopedNewDbConnection.RoiModalMinRecords.AddRange(modalMinRois);
                    scopedNewDbConnection.SaveChanges();
                }
            }

            ShutDownReadThreadsAndPerformWriteAction(BulkSaveAction);
        }

        /// <summary>
        /// Entering the write lock first waits for all in-flight reads to finish; the contexts are
        /// then signalled and awaited before the action opens its own write connection. The action
        /// runs on the calling thread while readers are blocked on the lock.
        /// </summary>
        internal void ShutDownReadThreadsAndPerformWriteAction(Action databaseWriteAction)
        {
            using (new ContextWriteLock(_readWriteLock))
            {
                _shutdownEvent.Set();
                _threadContext.Values.ToList().ForEach(t => t.WaitToShutdown());

                try
                {
                    databaseWriteAction.Invoke();
                }
                finally
                {
                    _shutdownEvent.Reset();
                    // Old contexts stay shut down, so a fresh ThreadLocal is built; each reader thread
                    // lazily gets a new context on its next read. If the write action throws, this
                    // reset and recreation still runs before the lock is released.
                    _threadContext = CreateThreadLocalContexts();
                }
            }
        }

        /// <summary>
        /// Each bag argument is replaced by a new empty bag for the caller, and its previous
        /// contents are written under the write lock.
        /// </summary>
        public void WriteGrainData(ref ConcurrentBag<Grain> grainsToWrite,
            ref ConcurrentBag<ParticleMineralProperty> particleMineralProperties,
            ParticleWeightFactory particleWeightFactory,
            ref ConcurrentBag<ParticleSizeMetrics> newParticleSizeMetrics)
        {
            // Lambdas cannot capture ref parameters, so the caller's bags are swapped for empty
            // ones, the taken bags are passed by ref into the write, and anything left unwritten
            // is added back afterwards.
            var grainsToWriteLocalCopy = Interlocked.Exchange(ref grainsToWrite, new ConcurrentBag<Grain>());
            var particleMineralPropertiesLocalCopy = Interlocked.Exchange(ref particleMineralProperties, new ConcurrentBag<ParticleMineralProperty>());
            var newParticleSizeMetricsLocalCopy = Interlocked.Exchange(ref newParticleSizeMetrics, new ConcurrentBag<ParticleSizeMetrics>());

            void BulkSaveAction()
            {
                SaveGrainDataToDatabase(ref grainsToWriteLocalCopy, ref particleMineralPropertiesLocalCopy, particleWeightFactory, ref newParticleSizeMetricsLocalCopy);
            }

            ShutDownReadThreadsAndPerformWriteAction(BulkSaveAction);

            // Items the save did not take stay in the local bags; adding them back to the caller's
            // bags keeps them, along with items added during the write, for the next write.
            foreach (var g in grainsToWriteLocalCopy) grainsToWrite.Add(g);
            foreach (var p in particleMineralPropertiesLocalCopy) particleMineralProperties.Add(p);
            foreach (var m in newParticleSizeMetricsLocalCopy) newParticleSizeMetrics.Add(m);
        }

        /// <summary>
        /// Writes the summary in one transaction on a new write connection. Unlike the other
        /// writes, it does not take the write lock or stop the reader contexts.
        /// </summary>
        public void WriteParticleWeightSummary(IEnumerable<ParticleCompositionProperty> particleCompositionSummaryData)
        {
            using (var scopedNewDbConnection = _xrayDbFactory.Connect(DbConnectMode.Write))
            {
                using (var transaction = scopedNewDbConnection.OpenConnectionAndBeginTransaction())
                {
                    var bulkWriter = new BatchParticleCompositionPropertyWriter(scopedNewDbConnection, transaction);
                    bulkWriter.WriteToDb(particleCompositionSummaryData);

                    transaction.Commit();
                }

                scopedNewDbConnection.SaveChanges();

            }
        }


        /// <summary>
        /// Deletes every row of the grain quant table on the given connection, opening it first.
        /// </summary>
        private static void ClearExistingGrainQuants(IXRayDbContext context)
        {
            context.DbConnection.Open();
            using (var command = context.DbConnection.CreateCommand())
            {
                command.CommandText = "DELETE FROM GrainElementQuant";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Replaces the whole grain quant table with the given rows, so an empty sequence leaves
        /// the table empty. The delete runs before the transaction begins, so it is not undone if
        /// the batch write then fails.
        /// </summary>
        public void WriteBatchGrainElementQuant(IEnumerable<GrainElementQuant> grainElementQuants)
        {

            void BulkSaveAction()
            {
                using (var scopedNewDbConnection = _xrayDbFactory.Connect(DbConnectMode.Write))
                {
                    ClearExistingGrainQuants(scopedNewDbConnection);
                    using (var transaction = scopedNewDbConnection.OpenConnectionAndBeginTransaction())
                    {
                        var bulkWriter = new BatchGrainElementQuantWriter(scopedNewDbConnection, transaction);
                        bulkWriter.WriteToDb(grainElementQuants);
                        transaction.Commit();

                    }
                }
            }

            ShutDownReadThreadsAndPerformWriteAction(BulkSaveAction);

        }
        


        /// <summary>
        /// Takes the bags, starts sorting each one in a task and feeds grain weights to the
        /// factory, then writes grains, grain properties, modal-min records, associations and
        /// particle mineral properties in one transaction. Size metrics only feed the weight
        /// factory and are not written here.
        /// </summary>
        private void SaveGrainDataToDatabase(
            ref ConcurrentBag<Grain> grainsToWrite,
            ref ConcurrentBag<ParticleMineralProperty> particleMineralPropertiesToWrite,
            ParticleWeightFactory particleWeightFactory,
            ref ConcurrentBag<ParticleSizeMetrics> newParticleSizeMetrics)
        {
            // When both the grain and mineral-property bags are empty, it returns without
            // swapping; any size metrics then stay in the caller's local bag, and WriteGrainData
            // adds them back for the next write.
            if (grainsToWrite.IsEmpty && particleMineralPropertiesToWrite.IsEmpty)
            {
                return;
            }

            // Each bag is swapped for an empty one, so after a completed save the caller's local
            // copies are empty and nothing is re-added.
            var grainBag = Interlocked.Exchange(ref grainsToWrite, new ConcurrentBag<Grain>());
            var particleSizeMetricsBag = Interlocked.Exchange(ref newParticleSizeMetrics, new ConcurrentBag<ParticleSizeMetrics>());
            var particleMineralPropertiesBag = Interlocked.Exchange(ref particleMineralPropertiesToWrite,
                new ConcurrentBag<ParticleMineralProperty>());

            var grainSortTask = SortGrainsIntoDbInsertOrder(grainBag);
            var particleSizeMetricSort = SortParticleSizeMetricsIntoDbInsertOrder(particleSizeMetricsBag);
            var particleMineralPropertiesSort = SortParticleMineralPropertiesIntoDbInsertOrder(particleMineralPropertiesBag);
            // The association and modal-min sorts chain onto the grain sort, because their rows
            // come from the sorted grains.
            var grainAssociationSort = SortGrainAssociationIntoDbInsertOrder(grainSortTask);
            var grainModalMinRecords = SortGrainModalMinRecordIntoDbInsertOrder(grainSortTask);

            // Blocks until the grain and size-metric sorts finish, before any connection is
            // opened.
            AddGrainWeightToParticleFactory(particleWeightFactory, grainSortTask, particleSizeMetricSort);

            // If any writer throws, Commit below is never reached, so none of this batch is
            // committed.
            using (var scopedNewDbConnection = _xrayDbFactory.Connect(DbConnectMode.Write))
            {
                using (var transaction = scopedNewDbConnection.OpenConnectionAndBeginTransaction())
                {
                    try
                    {
                        // Wait rethrows a failed sort as an AggregateException before the writer
                        // is created.
                        grainSortTask.Wait();
                        var grainsToInsert = grainSortTask.Result;
                        var grainBatchWriter = new BatchGrainWriter(scopedNewDbConnection, transaction);
                        grainBatchWriter.WriteToDb(grainsToInsert);
                    }
                    catch (SQLiteException)
                    {
                        throw;
                    }

                    try
                    {
                        grainSortTask.Wait();
                        // Grain properties are written in the same sorted grain order, one per
                        // grain.
                        var grainPropertiesToInsert = grainSortTask.Result.Select(g => g.PropertyData);
                        var grainPropertiesBatchWriter = new BatchGrainPropertyWriter(scopedNewDbConnection,
                            transaction);
                        grainPropertiesBatchWriter.WriteToDb(grainPropertiesToInsert);

                    }
                    catch (SQLiteException)
                    {
                        throw;
                    }

                    try
                    {
                        grainModalMinRecords.Wait();
                        var grainModalMinRecordsToInsert = grainModalMinRecords.Result;
                        var grainModalMinBatchWriter = new BatchGrainModalMinWriter(scopedNewDbConnection,
                            transaction);
                        grainModalMinBatchWriter.WriteToDb(grainModalMinRecordsToInsert);
                    }
                    catch (SQLiteException)
                    {
                        throw;
                    }

                    try
                    {
                        grainAssociationSort.Wait();
                        var ga = grainAssociationSort.Result;
                        var bulkWriter = new BatchGrainAssociationWriter(scopedNewDbConnection, transaction);
                        bulkWriter.WriteToDb(ga);
                    }
                    catch (SQLiteException)
                    {
                        throw;
                    }

                    try
                    {
                        particleMineralPropertiesSort.Wait();
                        var particleMineralPropertiesSorted = particleMineralPropertiesSort.Result;
                        var batchParticleMineralPropertyWriter = new BatchParticleMineralPropertyWriter(scopedNewDbConnection, transaction);
                        batchParticleMineralPropertyWriter.WriteToDb(particleMineralPropertiesSorted);

                    }
                    catch (SQLiteException)
                    {
                        throw;
                    }
                    
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Each sort helper returns a task that orders its items by the given Guid key with
        /// SortBySqlGuid.
        /// </summary>
        private static Task<List<Grain>> SortGrainsIntoDbInsertOrder(IEnumerable<Grain> unsortedGrains)
        {
            return unsortedGrains.SortBySqlGuid(g => g.Id);
        }

        private static Task<List<ParticleMineralProperty>> SortParticleMineralPropertiesIntoDbInsertOrder(
            ConcurrentBag<ParticleMineralProperty> unsortedParticleMineralProperties)
        {
            return unsortedParticleMineralProperties.SortBySqlGuid(pmp => pmp.Id);
        }

        private static Task<List<ParticleSizeMetrics>> SortParticleSizeMetricsIntoDbInsertOrder(
            ConcurrentBag<ParticleSizeMetrics> unsortedParticleSizeMetrics)
        {
            return unsortedParticleSizeMetrics.SortBySqlGuid(psm => psm.ParticleGuid);
        }

        /// <summary>
        /// Runs after the grain sort, flattens every grain's modal-min records and orders them by
        /// their own id.
        /// </summary>
        private static Task<List<ModalMinRecord>> SortGrainModalMinRecordIntoDbInsertOrder(Task<List<Grain>> grainSortTask)
        {
            return grainSortTask.SortEmbeddedEntityFromPreviousTask(
                sortedGrains => sortedGrains.SelectMany(g => g.ModalMinRecords).ToList(), mmr => mmr.Id);
        }

        /// <summary>
        /// Same pattern for grain associations, flattened from the sorted grains and ordered by
        /// association id.
        /// </summary>
        private static Task<List<GrainAssociation>> SortGrainAssociationIntoDbInsertOrder(Task<List<Grain>> grainSortTask)
        {
            return grainSortTask.SortEmbeddedEntityFromPreviousTask(
                sortedGrains => sortedGrains.SelectMany(g => g.Associations).ToList(), ga => ga.Id);
        }


        /// <summary>
        /// Waits for both sorts, then hands the sorted grains and size metrics to the weight
        /// factory.
        /// </summary>
        private static void AddGrainWeightToParticleFactory(ParticleWeightFactory particleWeightFactory, Task<List<Grain>> grainSortTask, Task<List<ParticleSizeMetrics>> particleSizeMetricSort)
        {
            Task.WaitAll(particleSizeMetricSort, grainSortTask);

            var sortedGrains = grainSortTask.Result;
            var sortedParticleSizeMetrics = particleSizeMetricSort.Result;
            particleWeightFactory.AddGrainsWithProperties(sortedGrains, sortedParticleSizeMetrics);
        }
        #endregion


        #region Implementation Details
        /// <summary>
        /// Enters the shared lock when built and leaves it on Dispose, so a using block ties the
        /// read scope to the block; it must be disposed on the thread that created it.
        /// </summary>
        private class ContextReadLock : IDisposable
        {
            private readonly ReaderWriterLockSlim _parentLock;

            public ContextReadLock(ReaderWriterLockSlim parentLock)
            {
                _parentLock = parentLock;
                _parentLock.EnterReadLock();
            }

            public void Dispose()
            {
                _parentLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Exclusive counterpart of ContextReadLock, held for the whole shutdown, write and rebuild
        /// sequence.
        /// </summary>
        private class ContextWriteLock : IDisposable
        {
            private readonly ReaderWriterLockSlim _parentLock;

            public ContextWriteLock(ReaderWriterLockSlim parentLock)
            {
                _parentLock = parentLock;
                _parentLock.EnterWriteLock();
            }

            public void Dispose()
            {
                _parentLock.ExitWriteLock();
            }
        }

        #endregion

        #region IDisposable Support
        /// <summary>
        /// Makes Dispose idempotent: a second call skips all work.
        /// </summary>
        private bool disposedValue = false; 

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Shutdown runs first so every context has been signalled and awaited before
                    // the ThreadLocal, lock and event are disposed.
                    Shutdown();

                    
                    _threadContext.Dispose();
                    _readWriteLock.Dispose();
                    _shutdownEvent.Dispose();
                }


                // The fields are cleared on both paths, so any later call on this instance fails
                // instead of reusing disposed objects.
                _threadContext = null;
                _readWriteLock = null;
                _shutdownEvent = null;
                disposedValue = true;
            }
        }

        
        /// <summary>
        /// Calls Dispose(true), which shuts down all contexts and releases the lock and event.
        /// </summary>
        public void Dispose()
        {            
            Dispose(true);           
        }
        #endregion

    }
}
