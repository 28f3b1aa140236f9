/*
 * Builds image pyramids on disk from classified measurement points: one merged mineral colour
 * layer, plus grayscale layers for each mineral compositional range, each element, each texture
 * layer and unclassified pixels. The update methods only queue region/value pairs for each
 * pyramid, so they can be called from several threads; each grayscale pyramid is created lazily,
 * on first use, from a path under the images folder. FlushPyramidUpdates writes all queues to
 * their pyramids, and it runs only from UnlockElementImagesAfterUpdatesComplete or SaveAndClose.
 * Count-rate extremes are gathered per thread and combined in GenerateNormalisedImages. The BSE
 * histogram is built on a background task, and TryGetBseHistogram waits for that task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.MineralDatabase;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Applications.NanoMineral.ImageProcessing;
using Rendario.Applications.NanoMineral.ProcessingTypes;
using Rendario.Applications.NanoMineral.Utils;
using NanoAppLib.Classification.Pyramids;
using NanoMineralModel.Classification.Pyramids;
using NanoMineralModel.Classification.Pyramids.RawAccess;
using Nano.Utils.Common.Collections;
using RENDARIO.Applications.NanoMineral.BasicTypes.ProcessedResults.Measurements;
using Rendario.Applications.NanoMineral.BasicTypes.SolidSolutions;

namespace NanoAppLib.Classification
{
    public class NanoMineralImagePyramidUpdater
        : IResultImagesBuilder, IResultImagesUpdater, IDisposable
    {
        #region Private Member Data

        private readonly IMineralDatabase _mineralDatabase;

        private readonly Size _imageSize;

        private readonly string _imagesFolder;

        private readonly PyramidImageCache _pyramidImageCache;

        private readonly GrayScalePyramid.Factory _grayScalePyramidFactory;

        private readonly INormalisedImageGenerator _normalisedImageGenerator;

        private readonly PyramidDataPaths _pyramidDataPaths;

        private readonly IColourPyramid _mergedMineralPyramid;

        /// <summary>
        /// Pending colour writes for _mergedMineralPyramid; this is the only colour pyramid the
        /// colour overload of ScheduleUpdate accepts.
        /// </summary>
        private readonly UpdateQueue<Color> _mergedMineralPyramidQueuedUpdates;

        /// <summary>
        /// One queue per grayscale pyramid instance, created on first schedule; FlushPyramidUpdates
        /// flushes every queue held here.
        /// </summary>
        private readonly ConcurrentDictionary<IGrayScalePyramid, UpdateQueue<double>> _grayScaleQueuedUpdates;

        /// <summary>
        /// Keyed by compositional range. Each Lazy lets GetOrAdd races create the pyramid only
        /// once.
        /// </summary>
        private readonly ConcurrentDictionary<SolidSolutionCompositionalRangeId, Lazy<IGrayScalePyramid>> _mineralPyramids =
            new ConcurrentDictionary<SolidSolutionCompositionalRangeId, Lazy<IGrayScalePyramid>>();

        private readonly ConcurrentDictionary<int, Lazy<IGrayScalePyramid>> _elementPyramids =
            new ConcurrentDictionary<int, Lazy<IGrayScalePyramid>>();

        private readonly ConcurrentDictionary<TextureLayer, Lazy<IGrayScalePyramid>> _texturePyramids =
            new ConcurrentDictionary<TextureLayer, Lazy<IGrayScalePyramid>>();

        private readonly Lazy<IGrayScalePyramid> _unclassifiedPyramid = new Lazy<IGrayScalePyramid>();

        /// <summary>
        /// Running maximum count rate for each thread. It starts at double.MinValue so the first
        /// sample always replaces it, and trackAllValues is true so Values exposes every thread's
        /// result.
        /// </summary>
        private ThreadLocal<double> _maxCountRate = new ThreadLocal<double>(() => double.MinValue, true);

        /// <summary>
        /// Running minimum counterpart of _maxCountRate, seeded with double.MaxValue for the same
        /// reason.
        /// </summary>
        private ThreadLocal<double> _minCountRate = new ThreadLocal<double>(() => double.MaxValue, true);

        private Histogram _bseHistogram;

        private Task _bseHistoLoadTask;

        private readonly IRawPyramidAccessFactory _rawPyramidAccessfactory;

        private readonly IPorosityImageGenerator _porosityImageGenerator;

        #endregion

        public delegate NanoMineralImagePyramidUpdater Factory(IMineralDatabase mineralDatabase,
            IMeasurementDataSource measurementDataSource, IXRayDbContext destinationContext,
            Size imageSize, string imagesFolder);

        public NanoMineralImagePyramidUpdater(IMineralDatabase mineralDatabase

            , INormalisedImageGenerator normalisedImageGenerator
            , Size imageSize

            , string imagesFolder, PyramidImageCache pyramidImageCache, ColourPyramid.Factory colourPyramidFactory, GrayScalePyramid.Factory grayScalePyramidFactory
            , IRawPyramidAccessFactory rawPyramidAccessfactory,
            IPorosityImageGenerator porosityImageGenerator )
        {
            _mineralDatabase = mineralDatabase;
            _imageSize = imageSize;
            _imagesFolder = imagesFolder;
            _pyramidImageCache = pyramidImageCache;
            _grayScalePyramidFactory = grayScalePyramidFactory;
            _rawPyramidAccessfactory = rawPyramidAccessfactory;
            _porosityImageGenerator = porosityImageGenerator;

            _normalisedImageGenerator = normalisedImageGenerator;

            // Every pyramid path below is derived from the images folder through this object.
            _pyramidDataPaths = new PyramidDataPaths( imagesFolder );

            // The shared cache is cleared before this instance creates any pyramid that uses it.
            pyramidImageCache.Clear();

            _mergedMineralPyramid = colourPyramidFactory( _pyramidDataPaths.PathToMergedCompositionalRangePyramid, _imageSize, pyramidImageCache );
            _mergedMineralPyramidQueuedUpdates = new UpdateQueue<Color>( _mergedMineralPyramid );

            _grayScaleQueuedUpdates = new ConcurrentDictionary<IGrayScalePyramid, UpdateQueue<double>>();

            _unclassifiedPyramid = CreateLazyGrayScalePyramid( _pyramidDataPaths.PathToUnclassifiedLayerPyramid() );
        }


        public void Dispose()
        {
            // Disposes the merged pyramid and the pyramids held in the three dictionaries. Each
            // entry's Value was already forced when it was added.
            Dispose( _mergedMineralPyramid );
            _mineralPyramids?.Values.ForEach( pyramid => Dispose( pyramid.Value ) );
            _elementPyramids?.Values.ForEach( pyramid => Dispose( pyramid.Value ) );
            _texturePyramids?.Values.ForEach( pyramid => Dispose( pyramid.Value ) );
            _minCountRate?.Dispose();
            _maxCountRate?.Dispose();
        }

        
        /// <summary>
        /// Disposes only when the object implements IDisposable; the pyramid interfaces are not
        /// assumed to.
        /// </summary>
        private static void Dispose(object potentialDisposable)
        {
            (potentialDisposable as IDisposable)?.Dispose();
        }


        public void UpdateSpatialData(IClassifiedPoint classification)
        {
            var pixelRegion = classification.Pixel.RepresentedRegion;
            var overallColour = _mineralDatabase.GetBlendedColour( classification.MineralConcentrationsNormalised );
            // Skips transparent and pure black blends, because R|G|B is zero only when all three
            // channels are zero (for example 0,0,0), so those pixels never reach the merged layer.
            if (overallColour != Color.Transparent && (overallColour.R | overallColour.G | overallColour.B) != 0)
            {
                ScheduleUpdate( _mergedMineralPyramid, pixelRegion, overallColour );
            }

            foreach (var mineralVolume in classification.MineralConcentrationsNormalised)
            {
                // Fetches or creates the pyramid for each mineral present; ScheduleUpdate later
                // drops zero concentrations.
                var pyramid = _mineralPyramids.GetOrAdd( mineralVolume.Key, CreateLazyMineralPyramid ).Value;
                ScheduleUpdate( pyramid, pixelRegion, mineralVolume.Value.Concentration );
            }

            var spectralMatchPyramid = _texturePyramids.GetOrAdd( TextureLayer.SpectralMatch, CreateLazyTexturePyramid ).Value;
            ScheduleUpdate( spectralMatchPyramid, pixelRegion, classification.SpectralMatch );

            // A point with no normalised mineral concentrations counts as unclassified.
            if (!classification.MineralConcentrationsNormalised.Any())
            {
                UpdateUnclassifiedPyramid( pixelRegion, 1.0 );
            }

            _maxCountRate.Value = Math.Max( _maxCountRate.Value, classification.CountRate );
            _minCountRate.Value = Math.Min( _minCountRate.Value, classification.CountRate );

            // Takes the first entry of RawMineralConcentrations. It is wrapped in an anonymous
            // type so that FirstOrDefault yields null on an empty set, which a KeyValuePair struct
            // default would not.
            var dominantMineralByWeight = classification.RawMineralConcentrations.Select( kvp => new { Key = kvp.Key, Value = kvp.Value } ).FirstOrDefault();

            if (dominantMineralByWeight == null)
            {
                return;
            }

            var propertyTypesForPyramidGeneration = new List<TypeEnum>
            {
                TypeEnum.Integer,
                TypeEnum.Number
            };

            // Only Integer and Number properties of that mineral's variation get a texture layer.
            var customPropertiesToGenerate = _mineralDatabase.VariationsById[dominantMineralByWeight.Key]
                .CustomProperties
                .Where( prop => propertyTypesForPyramidGeneration.Contains( prop.Value.PropertyDataType ) ).Select( prop => prop.Key );

            foreach (var property in customPropertiesToGenerate)
            {
                var pyramid = _texturePyramids.GetOrAdd( TextureLayer.GetOrCreate( property ), CreateLazyTexturePyramid ).Value;
                // Sums each mineral's contribution. For example, a numeric value of 5 at
                // concentration 0.4 with a property maximum of 10 gives 5*0.4/10 = 0.2. A true
                // boolean adds the concentration itself, and any other property type adds 0.
                var totalForThisProperty = classification.RawMineralConcentrations.Sum( kvp =>
                {
                    var value = _mineralDatabase.VariationsById[kvp.Key].CustomProperties[property];

                    var numericProperty = value as CustomNumericMineralProperty;
                    if (numericProperty != null)
                    {
                        return (numericProperty.Value ?? 0) * kvp.Value / _mineralDatabase.MaxCustomPropertyValues[property];
                    }

                    var booleanProperty = value as CustomBooleanMineralProperty;
                    if (booleanProperty != null)
                    {
                        return (booleanProperty.Value ?? false) ? kvp.Value : 0;
                    }

                    return 0;
                } );

                ScheduleUpdate( pyramid, pixelRegion, totalForThisProperty );
            }
        }

        /// <summary>
        /// Queues the region into the unclassified pyramid with the value 1.0.
        /// </summary>
        public void UpdateUnclassifiedPyramid(IImageRegion region, double value)
        {
            var pyramid = _unclassifiedPyramid.Value;

            ScheduleUpdate( pyramid, region, 1.0 );
        }

        public void CopyExistingFiles(string dataDirectory, string measurementId, Action<double> progressUpdate)
        {
            // Copies the measurement's BSE pyramid into the BSE texture layer path, which is where
            // StartGeneratingBseHistogram later reads from.
            var src = BsePyramid.PyramidDirectory( dataDirectory, measurementId );
            var dst = _pyramidDataPaths.PathToTextureLayerPyramid( TextureLayer.Bse );
            FileHelpers.CopyDirectoryForce8Bit( src, dst, progressUpdate );
        }

        public bool NeedToGeneratePreProcessedFiles => true;
        public void UpdateElementData(IImageRegion imageRegion, IEnumerable<ElementConcentration>elementValues)
        {
            foreach (var elm in elementValues)
            {
                var atomicNumber = elm.AtomicNumber;
                var value = elm.Concentration;
                // One pyramid per atomic number. Zero concentrations create the pyramid and queue,
                // but no update is queued.
                var pyramid = _elementPyramids.GetOrAdd(atomicNumber, CreateLazyElementPyramid).Value;
                ScheduleUpdate(pyramid, imageRegion, value);
            }
        }

        public void UnlockElementImagesAfterUpdatesComplete()
        {
            FlushPyramidUpdates();
        }

        /// <summary>
        /// Colour updates are supported only for the merged pyramid; the assertion enforces this,
        /// and the pyramid argument is otherwise unused.
        /// </summary>
        private void ScheduleUpdate(IColourPyramid pyramid, IImageRegion region, Color colour)
        {
            System.Diagnostics.Trace.Assert( pyramid == _mergedMineralPyramid );
            _mergedMineralPyramidQueuedUpdates.Add( region, colour );
        }

        private void ScheduleUpdate(IGrayScalePyramid pyramid, IImageRegion region, double value)
        {
            // The queue is created even when the value is not positive, so every touched pyramid
            // is flushed. Only positive values are queued, which leaves zero pixels unwritten.
            var queue = _grayScaleQueuedUpdates.GetOrAdd( pyramid, UpdateQueue<double>.Create );
            if (value > 0)
                queue.Add( region, value );
        }

        public void GenerateNormalisedImages( IXRayDbContext dbContext, IProgressDisplay progressDisplay, Histogram countRateHistogram )
        {
            var generateCountRatePrgState = new GenerateCountRateProgressState();
            progressDisplay.SetProgressState( generateCountRatePrgState );

            var countRatePyramid = _texturePyramids.GetOrAdd(TextureLayer.CountRate, CreateLazyTexturePyramid).Value;

            // Values holds the result of every thread that touched the ThreadLocal, so the overall
            // extremes are the minimum of the minima and the maximum of the maxima. For example,
            // thread minima 3 and 2 with maxima 10 and 8 give a range of 2 to 10.
            var minCountRate = _minCountRate.Values;
            var maxCountRate = _maxCountRate.Values;
            double minCountRateToScaleTo, maxCountRateToScaleTo;
            // If no thread recorded a count rate, scaling falls back to 0..1 rather than using the
            // MaxValue/MinValue seeds.
            if (minCountRate.Any() && maxCountRate.Any())
            {
                minCountRateToScaleTo = minCountRate.Min();
                maxCountRateToScaleTo = maxCountRate.Max();
            }
            else
            {
                minCountRateToScaleTo = 0;
                maxCountRateToScaleTo = 1;
            }

            _normalisedImageGenerator.GenerateNormalisedImages( dbContext, progressDisplay, countRateHistogram, minCountRateToScaleTo,
                maxCountRateToScaleTo, _imageSize, countRatePyramid );
        }

        /// <summary>
        /// A callback to indicate the classification has finished.
        /// </summary>
        public void ClassificationFinished()
        { }

        private Lazy<IGrayScalePyramid> CreateLazyTexturePyramid(TextureLayer textureLayer)
        {
            var path = _pyramidDataPaths.PathToTextureLayerPyramid(textureLayer);
            return CreateLazyGrayScalePyramid(path);
        }

        private Lazy<IGrayScalePyramid> CreateLazyElementPyramid(int elementAtomicNumber)
        {
            var path = _pyramidDataPaths.PathToElementPyramid( elementAtomicNumber );
            return CreateLazyGrayScalePyramid(path);
        }

        private Lazy<IGrayScalePyramid> CreateLazyMineralPyramid(SolidSolutionCompositionalRangeId compositionalRangeId)
        {
            var path = _pyramidDataPaths.PathToMineralPyramid( compositionalRangeId.AsUniqueString());
            return CreateLazyGrayScalePyramid(path);
        }

        private Lazy<IGrayScalePyramid> CreateLazyPorosityPyramid(SolidSolutionCompositionalRangeId compositionalRangeId)
        {
            var path = _pyramidDataPaths.PathToPorosityPyramid();
            return CreateLazyGrayScalePyramid(path);
        }

        /// <summary>
        /// Before any pyramid is built, ExecutionAndPublication ensures the factory runs at most
        /// once, even when several threads read Value of the same Lazy.
        /// </summary>
        private Lazy<IGrayScalePyramid> CreateLazyGrayScalePyramid(string pyramidPath)
        {
            return new Lazy<IGrayScalePyramid>( () => _grayScalePyramidFactory( pyramidPath, _imageSize, _pyramidImageCache ),
                                                LazyThreadSafetyMode.ExecutionAndPublication );
        }

        #region Not For Now

        public void BlankImages()
        {
        }

        public void LockImagesToPrepareForUpdates()
        { }

        public void UnlockImagesAfterUpdatesComplete()
        { }

        #endregion

        public void SaveAndClose(ManualResetEvent cancel)
        {
            // Writes all queued updates to their pyramids before closing.
            FlushPyramidUpdates();
            
        }

        public Task<Histogram> StartGeneratingBseHistogram()
        {
            var task = Task.Run( () =>
            {
                // Eight-bit histogram filled with one count per pyramid value.
                var bseHistogram = new IntegralHistogram8Bit();

                var bsePyramidInfo = new PyramidInfoLoader().LoadFromPath( _pyramidDataPaths.PathToTextureLayerPyramid( TextureLayer.Bse ) );

                using (var rawAccess = _rawPyramidAccessfactory.Create( bsePyramidInfo ))
                {
                    foreach (var value in rawAccess.GetDataByTiles())
                    {
                        // Each value is cast to a byte to index the 8-bit histogram.
                        var value8Bit = (byte) value;
                        bseHistogram.Increment( value8Bit );
                    }

                    // Stored in the field as well as returned, so TryGetBseHistogram can read it
                    // after the task ends.
                    _bseHistogram = new Histogram(bseHistogram);
                }

                return _bseHistogram;
            } );
            _bseHistoLoadTask = task;
            return task;
        }

        /// <summary>
        /// Returns false if generation never started. Otherwise it blocks until the task finishes,
        /// swallows the AggregateException that Wait throws on failure, and then returns false for
        /// a faulted task or a missing histogram.
        /// </summary>
        public bool TryGetBseHistogram(out Histogram bseHistogram)
        {
            if (_bseHistoLoadTask == null)
            {
                bseHistogram = null;
                return false;
            }

            if (!_bseHistoLoadTask.IsCompleted)
            {
                try
                {
                    _bseHistoLoadTask.Wait();
                }
                catch (AggregateException)
                {
                }
            }

            if (_bseHistoLoadTask.IsFaulted)
            {
                bseHistogram = null;
                return false;
            }

            bseHistogram = _bseHistogram;
            return bseHistogram != null;
        }

        /// <summary>
        /// Flushes the merged colour queue and every grayscale queue in parallel, one queue per
        /// iteration. Here, lazyPyramid is a dictionary entry and its Value is the queue.
        /// </summary>
        private void FlushPyramidUpdates()
        {
            Parallel.ForEach(new IUpdateQueue[] {_mergedMineralPyramidQueuedUpdates}.Concat(
                    _grayScaleQueuedUpdates.Select( lazyPyramid => lazyPyramid.Value ) ),
                pyramidQueue => pyramidQueue.Flush() );
        }
    }
}
