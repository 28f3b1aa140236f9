/*
 * Simulates microscope image acquisition by building a 3D scene of a sample grid with WPF,
 * rendering it and turning the render into 16-bit grayscale MicroscopeImage objects. Before
 * generating, every acquire path asks the wrapped IAcquireTestImageService's iterator about the
 * image description. When the iterator contains it and selecting it gives something other than a
 * GeneratedImagesIterator, the wrapped service handles the request. Otherwise CreateScene reads
 * the stage position and image beam shift through the calibration and the shift converter. It then
 * walks a table of cell widths from coarse to fine and lets each level's generator functions add
 * frozen models, which CreateSceneBitmapSource renders on the application dispatcher. Random
 * detail is seeded from hashes of the sample id and cell position, so repeated renders of one
 * position reuse one pattern, while every sample load stores a new random displacement that
 * SetSampleLoaderStatusService's event drives and Dispose detaches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using Applications.SciencesAppsShared.GridAtlas.BussinessLogic.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Extensions;
using Applications.SciencesAppsShared.Types.Helpers;

using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Types;
using Rendario.Drawing;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Omp.Interface;
using Rendario;
using Rendario.Applications.Common.CalibrationsAccess;
using ICalibrationService = Rendario.Applications.Common.CalibrationsAccess.ICalibrationService;
using Bitmap = System.Drawing.Bitmap;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Vector = System.Windows.Vector;
using RangeComparer = Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation.RangeComparer;

namespace Applications.Tomography.InfrastructureWpf.Services
{
    /// <summary>
    /// Wraps another IAcquireTestImageService: iterator, event, directories and simulation info
    /// come from the wrapped service, and generated images come from the 3D scene built here.
    /// </summary>
    public class GeneratingAcquireTestImageService : ISampleGeneratingAcquireTestImageService
    {
        /// <summary>
        /// Radius in meters of the sample disc; cells near this circle get a rim prism and cells
        /// farther out a solid dark block (see GetSampleBorder).
        /// </summary>
        private static readonly double _sampleRadius = 0.75.FromMilli();
        /// <summary>
        /// The film in a grid square is drawn up to _sampleThickness - _sampleOffset, that is 195
        /// nm, while features sit on a base at the full 200 nm, so feature bases are 5 nm above the
        /// film top.
        /// </summary>
        private static readonly double _sampleOffset = 5d.FromNano();
        private static readonly double _sampleThickness = 200d.FromNano();
        /// <summary>
        /// Height of the outer rim block; grid-square bars reach _sampleThickness + _gridBarHeight.
        /// </summary>
        private static readonly double _gridBarHeight = 5d.FromMicro();
        /// <summary>
        /// Nominal bar width; each row's top bar and each column's left bar is drawn 2 µm thinner
        /// to 2 µm thicker, so 18 to 22 µm.
        /// </summary>
        private static readonly double _gridBarThickness = 20d.FromMicro();
        /// <summary>
        /// One of the cell widths in GetGridDrawing, and the only level that draws bars and film.
        /// </summary>
        private static readonly double _gridSquareSize = 85d.FromMicro();
        /// <summary>
        /// Fixed displacement of the id -1, equal on both axes and with no rotation.
        /// </summary>
        private static readonly double _sampleShift = 52d.FromMicro();
        /// <summary>
        /// The finest level drawn has cells of at least 1/32 of the field; a 64 µm field stops at 2
        /// µm cells.
        /// </summary>
        private const int GridFineness = 32;
        /// <summary>
        /// Multiplied by STEM dwell time or camera exposure time to give the signal strength for
        /// the gray conversion: a dwell time of 5e-6 gives 1.0, an exposure time of 1 gives 0.2.
        /// </summary>
        private const double StemSignalStrengthCoefficient = 200_000;
        private const double TemSignalStrengthCoefficient = 0.2;
        /// <summary>
        /// Gray level at the apex of the fine-level features, which fade from 210 at their base to
        /// this value.
        /// </summary>
        private const byte FeatureShade = 190;
        private const byte SampleShade = 210;
        private const byte ThickSampleShade = 0;
        /// <summary>
        /// Static cache of frozen materials shared by all instances, keyed by (from, to) shade;
        /// solid materials use (shade, shade).
        /// </summary>
        private static readonly IDictionary<(byte, byte), Material> _sceneMaterials = new Dictionary<(byte, byte), Material>();
        /// <summary>
        /// Unseeded and static, so the displacement a sample gets on load differs between runs and
        /// instances.
        /// </summary>
        private static readonly Random _reloadRandom = new Random();
        private readonly IAcquireTestImageService _testImageService;
        private readonly ICurrentContextShiftVectorConverter _vectorConverter;
        private readonly ICalibrationService _calibrationService;
        private readonly RangeComparer _rangeComparer = new RangeComparer();
        /// <summary>
        /// Per sample id, the shift in meters and rotation in radians used by GetTotalShift and
        /// GetTransform. It starts with id -1, which SetCurrentSample never randomises, so that id
        /// keeps this fixed offset.
        /// </summary>
        private readonly IDictionary<int, (Vector displacement, double rotation)> _samplesDisplacements =
            new Dictionary<int, (Vector displacement, double rotation)> { { -1, (new Vector(_sampleShift, _sampleShift), 0) } };
        private ISampleLoaderStatusService _sampleLoaderService;
        private bool _disposed;
        /// <summary>
        /// Starts at 0, which has no entry in _samplesDisplacements until SetCurrentSample runs
        /// with it, so no displacement applies before that.
        /// </summary>
        private int _currentSample;

        /// <summary>
        /// All three arguments must be non-null; microscopeService is only used to build the shift
        /// converter, and it is checked before anything is stored.
        /// </summary>
        public GeneratingAcquireTestImageService(IAcquireTestImageService testImageService, ICalibrationService calibrationService, IMicroscopeService microscopeService)
        {
            if (microscopeService == null)
            {
                throw new ArgumentNullException(nameof(microscopeService));
            }
            _calibrationService = calibrationService ?? throw new ArgumentNullException(nameof(calibrationService));
            _vectorConverter = new CurrentContextShiftVectorConverter(calibrationService, microscopeService);
            _testImageService = testImageService ?? throw new ArgumentNullException(nameof(testImageService));
        }

        /// <summary>
        /// The iterator and the AcquiringImage event belong to the wrapped service; handlers are
        /// attached directly to its event.
        /// </summary>
        public IMultiplexedImageListIterator Iterator => _testImageService.Iterator;
        public event EventHandler<TestImageEventArgs> AcquiringImage
        {
            add => _testImageService.AcquiringImage += value;
            remove => _testImageService.AcquiringImage -= value;
        }

        /// <summary>
        /// Read on every access, so each scene uses whatever calibration the service holds at that
        /// moment.
        /// </summary>
        private IBasicCalibration Calibration => _calibrationService.BasicCalibration;

        /// <summary>
        /// Both short overloads pass null for the missing arguments into the full overload.
        /// </summary>
        public MicroscopeImage AcquireImage(Acquisition settings) => AcquireImage(settings, null);

        public MicroscopeImage AcquireImage(Acquisition settings, object imageDescription) => AcquireImage(settings, imageDescription, null);

        /// <summary>
        /// Generates unless the wrapped iterator contains the description and its selection is not
        /// a GeneratedImagesIterator; in that case the wrapped service's result is returned
        /// unchanged.
        /// </summary>
        public MicroscopeImage AcquireImage(Acquisition settings, object imageDescription, IImageStorageParameters imageStorageParameters)
        {
            if (Iterator.Contains(imageDescription))
            {
                var imagesIterator = Iterator.Select(imageDescription);
                if (!(imagesIterator is Applications.SciencesAppsShared.InfrastructureWpf.Services.GeneratedImagesIterator))
                    return _testImageService.AcquireImage(settings, imageDescription, imageStorageParameters);
            }

            // Both binning axes shape the scene geometry, but only the X binning goes into the
            // gray conversion.
            var binning = settings.Camera.Binning;
            var sceneBitmapSource = CreateSceneBitmapSource(settings.Camera.ReadoutArea, binning);
            // Signal grows linearly with exposure: an exposure of 2 gives 0.4.
            var signalStrength = settings.Camera.ExposureTime * TemSignalStrengthCoefficient;

            // ToMicroscopeImages is lazy; First() pulls the single frame, runs FillMetadataTask on
            // it and disposes the enumerator, which closes the bitmap stream.
            return ToMicroscopeImages(sceneBitmapSource, binning.X, signalStrength).Select(image =>
                                       {
                                           new FillMetadataTask(settings, image).Execute();
                                           return image;
                                       })
                                       .First();
        }

        /// <summary>
        /// Renders one scene when called and returns numberOfFrames images of it. The sequence is
        /// lazy: each frame is converted and gets its metadata only as the caller enumerates it,
        /// and zero frames gives an empty sequence.
        /// </summary>
        public IEnumerable<MicroscopeImage> AcquireFalconFrames(Acquisition settings, object imageDescription,
                                                                int numberOfFrames)
        {
            if (Iterator.Contains(imageDescription))
            {
                var imagesIterator = Iterator.Select(imageDescription);
                if (!(imagesIterator is Applications.SciencesAppsShared.InfrastructureWpf.Services.GeneratedImagesIterator))
                    return _testImageService.AcquireFalconFrames(settings, imageDescription, numberOfFrames);
            }

            var binning = settings.Camera.Binning;
            var sceneBitmapSource = CreateSceneBitmapSource(settings.Camera.ReadoutArea, binning);
            var signalStrength = settings.Camera.ExposureTime * TemSignalStrengthCoefficient;

            // The signal is split evenly over the frames: with exposure 1 and 4 frames, each frame
            // is converted at 0.2 / 4 = 0.05.
            return ToMicroscopeImages(sceneBitmapSource, binning.X, signalStrength, numberOfFrames).Select(image =>
                                                                                                           {
                                                                                                               new FillMetadataTask(settings, image).Execute();
                                                                                                               return image;
                                                                                                           });
        }

        /// <summary>
        /// Unlike the camera paths, the image returned here gets no FillMetadataTask.
        /// </summary>
        public MicroscopeImage AcquireStemImage(ScanSettings settings, object imageDescription)
        {
            if (Iterator.Contains(imageDescription))
            {
                var imagesIterator = Iterator.Select(imageDescription);
                if(!(imagesIterator is Applications.SciencesAppsShared.InfrastructureWpf.Services.GeneratedImagesIterator))
                    return _testImageService.AcquireStemImage(settings, imageDescription);
            }

            // Binning comes from a nominal 4096 scan width with integer division: a 1024×512 scan
            // gives (4, 8), a 3000-pixel width gives 1.
            var binning = new Point(4096 / settings.ScanArea.Width, 4096 / settings.ScanArea.Height);
            var sceneBitmapSource = CreateSceneBitmapSource(settings.ScanArea, binning);
            var signalStrength = settings.DwellTime * StemSignalStrengthCoefficient;

            return ToMicroscopeImages(sceneBitmapSource, binning.X, signalStrength)
                        .First();
        }
     
        /// <summary>
        /// service must not be null. Any earlier service's handler is removed first, so repeated
        /// calls leave one subscription. Reading SlotCartridgeOnStage before subscribing gives the
        /// current sample its displacement right away.
        /// </summary>
        public void SetSampleLoaderStatusService(ISampleLoaderStatusService service)
        {
            if (_sampleLoaderService != null)
            {
                _sampleLoaderService.SlotCartridgeOnStageUpdated -= SampleLoaderServiceOnSlotCartridgeOnStageUpdated;
            }
            _sampleLoaderService = service;
            SetCurrentSample(service.SlotCartridgeOnStage);
            _sampleLoaderService.SlotCartridgeOnStageUpdated += SampleLoaderServiceOnSlotCartridgeOnStageUpdated;
        }

        /// <summary>
        /// Models are built and frozen on the calling thread; only the Viewport3D, a UIElement, is
        /// created and rendered on the application dispatcher, which is why everything handed
        /// across must be frozen. Application.Current must exist.
        /// </summary>
        private BitmapSource CreateSceneBitmapSource(Rectangle area, Point binning)
        {
            // Width and height in pixels of the readout or scan area, which also become the bitmap
            // size.
            var presentationArea = new Vector(area.Width, area.Height);
            var presentationCamera = CreateCamera();
            var presentationLight = CreateLight();
            var presentationScene = CreateScene(presentationArea, binning);

            // Invoke blocks until rendering finishes and hands the frozen bitmap back to this
            // thread.
            var renderedBitmap = Application.Current.Dispatcher.Invoke(() =>
            {
                var sceneModelVisual3D = new ModelVisual3D
                {
                    Content = new Model3DGroup
                    {
                        Children =
                        {
                            presentationLight,
                            presentationScene
                        }
                    }
                };

                var viewport = new Viewport3D
                {
                    Camera = presentationCamera,
                    Children = { sceneModelVisual3D }
                };
                
                return RenderViewport(viewport, area);
            });
            return renderedBitmap;
        }

        /// <summary>
        /// Fraction directories and simulation info come only from the wrapped service.
        /// </summary>
        public string GetSimulatedFractionsDirectory()
        {
            return _testImageService.GetSimulatedFractionsDirectory();
        }

        public T GetSimulatedInfo<T>(MicroscopeImage image, string key)
        {
            return _testImageService.GetSimulatedInfo<T>(image, key);
        }

        /// <summary>
        /// Builds the whole scene in camera units. Every converter call in the scene, including
        /// those inside the generator functions, runs between FreezeMicroscopeProperties and the
        /// unfreeze in the finally block, which also runs if a generator throws.
        /// </summary>
        private Model3DGroup CreateScene(Vector readout, Point binning)
        {
            var presentationScene = new Model3DGroup();
            _vectorConverter.FreezeMicroscopeProperties();
            try
            {
                var totalShift = GetTotalShift();
                var totalShiftVector = new Vector(totalShift.X, totalShift.Y);
                // Field of view in sample meters; AbsoluteSize keeps it positive whatever signs
                // the conversion gives the axes.
                var presentationAbsoluteReadout = AbsoluteSize(_vectorConverter.ConvertVector(readout.RevertBinning(binning), CoordinateSystem.ScanningImageInMeters, CoordinateSystem.RadialCartesianInMeters));
                // One GridFineness-th of the field; levels whose cells are smaller than this on
                // either axis are not drawn.
                var presentationReadoutDivision = presentationAbsoluteReadout / GridFineness;

                // Levels must come out from largest to smallest width, as GetGridDrawing adds
                // them, because the first level that is too fine ends the loop.
                foreach (var gridDrawElement in GetGridDrawing())
                {
                    var width = gridDrawElement.Key;
                    var functions = gridDrawElement.Value;

                    // Example: a 64 µm by 48 µm field gives divisions of 2 µm and 1.5 µm, so
                    // widths from 1 mm down to 2 µm are drawn and 1 µm breaks.
                    if (width < presentationReadoutDivision.X) break;
                    if (width < presentationReadoutDivision.Y) break;

                    var gridCellSize = new Vector(width, width);

                    var anchorPoints = GetReferenceAnchorPoints(presentationAbsoluteReadout, gridCellSize, totalShiftVector);
                    foreach (var anchorPoint in anchorPoints)
                    {
                        foreach (var function in functions)
                        {
                            // Each generator gets the sample id as seed and the cell anchor in
                            // sample coordinates, and subtracts the total shift itself.
                            var modelsGroup = function(_currentSample, readout, binning, anchorPoint, totalShiftVector, gridCellSize);
                            foreach (var model in modelsGroup)
                                {
                                    presentationScene.Children.Add(model);
                                }
                        }
                    }
                }
                // The XY shift is already in every model's coordinates; the transform adds the Z
                // offset and the sample and stage rotations.
                presentationScene.Transform = GetTransform(totalShift, readout, binning);
            }
            finally
            {
                _vectorConverter.UnfreezeMicroscopeProperties();
            }

            // Frozen so it can be used inside the dispatcher call.
            return Frozen(presentationScene);
        }

        /// <summary>
        /// Maps a cell width to the generators run for every cell at that width, and overrides must
        /// keep the descending order CreateScene relies on. Coarse levels draw only the disc rim
        /// and outer block, 85 µm adds bars and film, 10 µm stacks seven feature layers with shades
        /// 20 to 200, and finer levels add one layer at FeatureShade.
        /// </summary>
        protected virtual IReadOnlyDictionary<double, Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]> GetGridDrawing()
        {
            var gridDrawing = new Dictionary<double, Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]>();
            gridDrawing.Add(1d.FromMilli(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder});
            gridDrawing.Add(500d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder});
            gridDrawing.Add(200d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder});
            gridDrawing.Add(100d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder});
            gridDrawing.Add(_gridSquareSize, new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetGridSquareElements});
            gridDrawing.Add(50d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder});
            // Each GetSampleFeatureFunc call makes a new closure, but its material comes from the
            // static cache.
            gridDrawing.Add(10d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(20), GetSampleFeatureFunc(50), GetSampleFeatureFunc(80), GetSampleFeatureFunc(110), GetSampleFeatureFunc(140), GetSampleFeatureFunc(170), GetSampleFeatureFunc(200)});
            gridDrawing.Add(5d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(2d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(1d.FromMicro(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(500d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(200d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(100d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(50d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(20d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(10d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(5d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(2d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            gridDrawing.Add(1d.FromNano(), new Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>>[]{GetSampleBorder, GetSampleFeatureFunc(FeatureShade)});
            return gridDrawing;
        }

        /// <summary>
        /// Gives the view centre in sample coordinates by pushing the origin through, in order, the
        /// stage translation, the rotation and tilt about the pivot, the converted beam shift, and
        /// the sample's own rotation and displacement. Each Matrix3D call appends, so the steps act
        /// on the point in the order written.
        /// </summary>
        protected virtual Point3D GetTotalShift()
        {
            var referenceImageRotationCenter = new Point3D(0, 0, 0);
            var referenceStagePivot = new Point3D(Calibration.StagePivotRadius, 0, 0);
            var stagePosition = Calibration.ConvertCartesianToPolar(OmpFactory.Instrument.Column.Stage.Position);
            var imageBeamShift = OmpFactory.Instrument.Column.Optics.Projection.ImageBeamShift;

            var stageHorizontalRadius = stagePosition.X;
            // Y and Z become angles in radians by division by the pivot radius: with a radius of
            // 0.1, Y = 0.01 gives 0.1 rad.
            var stageRotationRad = stagePosition.Y / Calibration.StagePivotRadius;
            var stageTiltRad = stagePosition.Z / Calibration.StagePivotRadius;

            if (!OmpFactory.Instrument.IsOffline)
            {
                stageHorizontalRadius = -stageHorizontalRadius;
                stageRotationRad = -stageRotationRad;
                stageTiltRad = -stageTiltRad;
            }

            var totalShiftMatrix = new Matrix3D();
            totalShiftMatrix.Translate(new Vector3D(stageHorizontalRadius, 0, 0));
            // Quaternion takes degrees, hence ToDegrees on the radian angles.
            totalShiftMatrix.RotateAt(new Quaternion(new Vector3D(0, 0, 1), (-stageRotationRad).ToDegrees()), referenceStagePivot);
            totalShiftMatrix.RotateAt(new Quaternion(new Vector3D(0, 1, 0), (-stageTiltRad).ToDegrees()), referenceStagePivot);

            var shiftVector = _vectorConverter.ConvertVector(new Vector(imageBeamShift.Width, imageBeamShift.Height), CoordinateSystem.BeamXXmradYYmrad, CoordinateSystem.RadialCartesianInMeters);
            // Beam shift components are stretched by 1/cos of the angles: with A at 60° the Y
            // shift doubles, and at 0 it is unchanged.
            shiftVector.Y /= Math.Cos(-stagePosition.A);
            shiftVector.X /= Math.Cos(-stageTiltRad);
            shiftVector = shiftVector.Rotate(-stageRotationRad);
            totalShiftMatrix.Translate(new Vector3D(shiftVector.X, shiftVector.Y, 0));

            // Ids with no entry, such as 0 before any load, get no extra displacement.
            if (_samplesDisplacements.TryGetValue(_currentSample, out var sampleDisplacement))
            {
                totalShiftMatrix.RotateAt(new Quaternion(new Vector3D(0, 0, 1), sampleDisplacement.rotation.ToDegrees()), referenceImageRotationCenter);
                totalShiftMatrix.Translate(new Vector3D(sampleDisplacement.displacement.X, sampleDisplacement.displacement.Y, 0));
            }

            // Only the transformed origin is needed; GetTransform later uses its Z.
            return totalShiftMatrix.Transform(new Point3D(0, 0, 0));
        }

        /// <summary>
        /// Builds the rotation for the whole scene model: undo the sample rotation, lift by the
        /// converted Z of the total shift, then rotate by −A about X, by the stage rotation about Z
        /// and by the tilt about Y.
        /// </summary>
        protected virtual Transform3D GetTransform(Point3D totalShift, Vector readout, Point binning)
        {
            var stagePosition = Calibration.ConvertCartesianToPolar(OmpFactory.Instrument.Column.Stage.Position);
            var totalShiftPoint = ConvertReferenceToImageSizePoint(totalShift, readout, binning);
            var stageRotationRad = stagePosition.Y / Calibration.StagePivotRadius;
            var stageTiltRad = stagePosition.Z / Calibration.StagePivotRadius;

            var directionalMatrix = new Matrix3D();
            if (_samplesDisplacements.TryGetValue(_currentSample, out var sampleDisplacement))
            {
                directionalMatrix.Rotate(new Quaternion(new Vector3D(0, 0, 1), -sampleDisplacement.rotation.ToDegrees()));
            }
            directionalMatrix.Translate(new Vector3D(0, 0, totalShiftPoint.Z));
            directionalMatrix.Rotate(new Quaternion(new Vector3D(1, 0, 0), (-stagePosition.A).ToDegrees()));
            directionalMatrix.Rotate(new Quaternion(new Vector3D(0, 0, 1), (-stageRotationRad).ToDegrees()));
            directionalMatrix.Rotate(new Quaternion(new Vector3D(0, 1, 0), (-stageTiltRad).ToDegrees()));
            return new MatrixTransform3D(directionalMatrix);
        }

        /// <summary>
        /// Draws the dark area outside the sample disc. margin is half the cell diagonal, so a cell
        /// whose centre is within it of the rim can cross the rim. Example with 100 µm cells,
        /// margin about 70.7 µm: a centre at 900 µm gives a full block, at 800 µm a rim prism, at
        /// 600 µm nothing, and from about 962 µm outward nothing.
        /// </summary>
        private IEnumerable<Model3D> GetSampleBorder(int sampleSeed, Vector readout, Point binning, Vector sampleAnchorPoint, Vector totalShift, Vector gridCellSize)
        {
           var margin = gridCellSize.Length / 2;
            var sampleAnchorCenter = sampleAnchorPoint + gridCellSize / 2;
            var drawnArea = new
                            {
                                TopLeft = sampleAnchorPoint - totalShift,
                                BottomRight = sampleAnchorPoint - totalShift + gridCellSize
                            };

            if (sampleAnchorCenter.Length >= _sampleRadius + margin * 3)
            {
                yield break;
            }
            else if (sampleAnchorCenter.Length >= _sampleRadius + margin)
            {
                var presentationTopLeft = ConvertReferenceToImageSizePoint(new Point3D(drawnArea.TopLeft.X, drawnArea.TopLeft.Y, 0),
                                                                           readout,
                                                                           binning);
                var presentationBottomRight = ConvertReferenceToImageSizePoint(new Point3D(drawnArea.BottomRight.X, drawnArea.BottomRight.Y, _gridBarHeight),
                                                                               readout,
                                                                               binning);
                // Block from z 0 to the bar height in black.
                yield return CreateCube(presentationTopLeft, presentationBottomRight, GetSolidMaterial(0));
            }
            else if (sampleAnchorCenter.Length >= _sampleRadius - margin)
            {
                // The prism's inner edge lies on the circle: p0 and p1 sit one margin either side
                // of the rim point along the tangent, and p2 one margin outward along the radius.
                var edgeCenter = Scale(sampleAnchorCenter, _sampleRadius);
                var normalShift = Scale(sampleAnchorCenter, margin);
                var p0 = (normalShift.Rotate(-(90.0).ToRadians()) + edgeCenter) - totalShift;
                var p1 = (normalShift.Rotate((90.0).ToRadians()) + edgeCenter) - totalShift;
                var p2 = (normalShift + edgeCenter) - totalShift;
                var presentationTopLeft = ConvertReferenceToImageSizePoint(new Point3D(p0.X, p0.Y, 0), readout, binning);
                var presentationTopRight = ConvertReferenceToImageSizePoint(new Point3D(p1.X, p1.Y, 0), readout, binning);
                var presentationBottomRight = ConvertReferenceToImageSizePoint(new Point3D(p2.X, p2.Y, _gridBarHeight), readout, binning);
                yield return CreateTriangularPrism(presentationTopLeft, presentationTopRight, presentationBottomRight, GetSolidMaterial(0));
            }
        }

        /// <summary>
        /// Draws one grid square: a top bar and a left bar, plus a film across the cell. The bar
        /// widths are shared along a row or column because their seeds use only the anchor's Y or
        /// X. About 2% of cells are then filled dark to full height, and about 9.8% (0.98 × 0.1)
        /// get a dark triangle in one corner of the opening.
        /// </summary>
        private IEnumerable<Model3D> GetGridSquareElements(int sampleSeed, Vector readout, Point binning, Vector sampleAnchorPoint, Vector totalShift, Vector gridCellSize)
        {
            var generalRandom = new Random(CreateHash(sampleSeed, sampleAnchorPoint, gridCellSize));
            var topBarRandom = new Random(CreateHash(sampleSeed, sampleAnchorPoint.Y, 0, gridCellSize));
            var leftBarRandom = new Random(CreateHash(sampleSeed, 0, sampleAnchorPoint.X, gridCellSize));
            var margin = gridCellSize.Length / 2;
            var sampleAnchorCenter = sampleAnchorPoint + gridCellSize / 2;
            var drawnAreaTopLeft = sampleAnchorPoint - totalShift;
            var drawnAreaBottomRight = sampleAnchorPoint - totalShift + gridCellSize;
            // 18 to 22 µm wide.
            var topBarThickness = RandomDouble(topBarRandom, _gridBarThickness - 2d.FromMicro(), _gridBarThickness + 2d.FromMicro());
            var leftBarThickness = RandomDouble(leftBarRandom, _gridBarThickness - 2d.FromMicro(), _gridBarThickness + 2d.FromMicro());

            if (sampleAnchorCenter.Length >= _sampleRadius + margin * 3)
            {
                yield break;
            }

            var presentationTopLeft = ConvertReferenceToImageSizePoint(new Point3D(drawnAreaTopLeft.X, drawnAreaTopLeft.Y, 0), readout, binning);
            // Top bar: full cell width in X and the bar thickness in Y, from 0 up to film
            // thickness plus bar height.
            var presentationTopRight = ConvertReferenceToImageSizePoint(new Point3D(drawnAreaBottomRight.X, drawnAreaTopLeft.Y + topBarThickness, _sampleThickness + _gridBarHeight), readout, binning);
            var presentationBottomLeft = ConvertReferenceToImageSizePoint(new Point3D(drawnAreaTopLeft.X + leftBarThickness, drawnAreaBottomRight.Y, _sampleThickness + _gridBarHeight), readout, binning);
            // Film over the whole cell at shade 210, up to 195 nm; the taller bars rise past it
            // along two edges.
            var presentationBottomRight = ConvertReferenceToImageSizePoint(new Point3D(drawnAreaBottomRight.X, drawnAreaBottomRight.Y, _sampleThickness - _sampleOffset), readout, binning);
            yield return CreateCube(presentationTopLeft, presentationTopRight, GetSolidMaterial(0));
            yield return CreateCube(presentationTopLeft, presentationBottomLeft, GetSolidMaterial(0));
            yield return CreateCube(presentationTopLeft, presentationBottomRight, GetSolidMaterial(210));
            // The order of random draws fixes the pattern for a seed; adding or reordering draws
            // changes how every cell looks.
            if (RandomBool(generalRandom, 0.02))
            {
                var drillingHole = ConvertReferenceToImageSizePoint(new Point3D(drawnAreaBottomRight.X, drawnAreaBottomRight.Y, _sampleThickness + _gridBarHeight),
                                                                    readout,
                                                                    binning);
                yield return CreateCube(presentationTopLeft, drillingHole, GetSolidMaterial(0));
            }
            else if (RandomBool(generalRandom, 0.1))
            {
                // Corners of the opening inside the bars, listed around the square, so indexes ±1
                // mod 4 are the neighbours.
                var square = new[]
                             {
                                 new Vector(drawnAreaTopLeft.X + leftBarThickness, drawnAreaTopLeft.Y + topBarThickness),
                                 new Vector(drawnAreaTopLeft.X + leftBarThickness, drawnAreaBottomRight.Y),
                                 new Vector(drawnAreaBottomRight.X, drawnAreaBottomRight.Y),
                                 new Vector(drawnAreaBottomRight.X, drawnAreaTopLeft.Y + topBarThickness),
                             };
                // Next(0, 4) gives 0 to 3.
                var squareIndex = RandomInt(generalRandom, 0, 4);
                var ratio = RandomDouble(generalRandom, 0, 1);
                var thirdRandom = RandomDouble(generalRandom, 0, 1);
                var squarePoint = square[squareIndex];
                // q1 and q2 lie on the two edges leaving the chosen corner; ratio 1 puts q1 on
                // that corner, 0 on the next corner.
                var q1 = squarePoint * ratio + square[(squareIndex + 1) % 4] * (1 - ratio);
                var q2 = squarePoint * thirdRandom + square[(squareIndex + 3) % 4] * (1 - thirdRandom);

                var a1 = ConvertReferenceToImageSizePoint(new Point3D(squarePoint.X, squarePoint.Y, 0), readout, binning);
                var b1 = ConvertReferenceToImageSizePoint(new Point3D(q1.X, q1.Y, 0), readout, binning);
                // Only c has the full height; CreateTriangularPrism extrudes all three points
                // between the lowest and highest Z.
                var c = ConvertReferenceToImageSizePoint(new Point3D(q2.X, q2.Y, _sampleThickness + _gridBarHeight), readout, binning);

                yield return CreateTriangularPrism(a1, b1, c, GetSolidMaterial(0));
            }
        }

        /// <summary>
        /// Binds a shade into a generator with CreateScene's signature. The shade is mixed into the
        /// seed, so layers of different shades in one cell get independent draws and the seven 10
        /// µm layers land in different places.
        /// </summary>
        private Func<int, Vector, Point, Vector, Vector, Vector, IEnumerable<Model3D>> GetSampleFeatureFunc(byte shade)
        {
            var material = GetGradientMaterial(210, shade);
            return (sampleSeed, readout, binning, sampleAnchorPoint, totalShift, gridCellSize) =>
                   GetSampleFeature(CreateHash(sampleSeed, shade), readout, binning, sampleAnchorPoint, totalShift, gridCellSize, material);
        }

        /// <summary>
        /// Half the cells get nothing; the rest get one three-sided pyramid on the 200 nm plane. p1
        /// is a random point in the shifted cell, p0 and p2 end two arms at angle and angle −
        /// openingAngle, and p3 rises above the base centroid. Arms can reach past the cell, since
        /// shx goes up to 2/3 of the width and shy up to 4/3 of shx.
        /// </summary>
        private IEnumerable<Model3D> GetSampleFeature(int sampleSeed, Vector readout, Point binning,
                                                      Vector sampleAnchorPoint,
                                                      Vector totalShift, Vector gridCellSize, Material material)
        {
            var random = new Random(CreateHash(sampleSeed, sampleAnchorPoint, gridCellSize));
            if (RandomBool(random, 0.5))
            {
                yield break;
            }
            var drawnArea = new
                            {
                                TopLeft = sampleAnchorPoint - totalShift,
                                BottomRight = sampleAnchorPoint - totalShift + gridCellSize
                            };
            var angle = RandomDouble(random, 2 * Math.PI / 3, 2 * Math.PI);
            var openingAngle = RandomDouble(random, (2 * Math.PI / 9), (2 * Math.PI / 3));
            var shx = RandomDouble(random, gridCellSize.X / 5, (gridCellSize.X * 2 / 3));
            var shy = RandomDouble(random, shx * 0.75, shx * 4 / 3);
            // Example: shx = shy = 3 µm and a 90° opening give sqrt(9 µm²) / 15 = 0.2 µm of
            // height.
            var thickness = Math.Sqrt(shx * shy) / 15 * Math.Sin(openingAngle);
            var shift1 = new Vector(shx, 0).Rotate(angle);
            var shift2 = new Vector(shy, 0).Rotate(angle - openingAngle);
            var p0x = RandomDouble(random, drawnArea.TopLeft.X, drawnArea.BottomRight.X);
            var p0y = RandomDouble(random, drawnArea.TopLeft.Y, drawnArea.BottomRight.Y);
            var p0 = new Point3D(p0x + shift1.X, p0y + shift1.Y, _sampleThickness);
            var p1 = new Point3D(p0x, p0y, _sampleThickness);
            var p2 = new Point3D(p0x + shift2.X, p0y + shift2.Y, _sampleThickness);
            // Moving (shift1 + shift2) / 3 from p1 lands on the centroid of p0, p1 and p2.
            var p3 = new Point3D(p0x + (shift1.X + shift2.X) / 3, p0y + (shift1.Y + shift2.Y) / 3, _sampleThickness + thickness);
            var presentationP0 = ConvertReferenceToImageSizePoint(p0, readout, binning);
            var presentationP1 = ConvertReferenceToImageSizePoint(p1, readout, binning);
            var presentationP2 = ConvertReferenceToImageSizePoint(p2, readout, binning);
            var presentationP3 = ConvertReferenceToImageSizePoint(p3, readout, binning);
            // The material's gradient runs from 210 at the base to the shade at the apex through
            // the texture coordinates CreateTetrahedron sets.
            yield return CreateTetrahedron(presentationP0, presentationP1, presentationP2, presentationP3, material);
        }
        
        /// <summary>
        /// Maps a sample-frame point in meters to camera units. X and Y go through the converter,
        /// and Z is converted as a length along X and keeps its sign. Dividing by the larger
        /// readout dimension makes that dimension about 1 unit, the camera width: after
        /// ApplyBinning, 512 with a 1024×768 readout becomes 0.5.
        /// </summary>
        private Point3D ConvertReferenceToImageSizePoint(Point3D point, Vector readout, Point binning)
        {
            var rel = _vectorConverter.ConvertVector(new Vector(point.X, point.Y),
                                                     CoordinateSystem.RadialCartesianInMeters,
                                                     CoordinateSystem.ScanningImageInMeters);
            var h  = _vectorConverter.ConvertVector(new Vector(point.Z, 0),
                                                     CoordinateSystem.RadialCartesianInMeters,
                                                     CoordinateSystem.ScanningImageInMeters);
            var convertedPoint = ToImageSizeRatio(rel, readout, binning);
            var heightInNewDimension = Math.Sign(point.Z) * ToImageSizeRatio(h, readout, binning).Length;
            // Y is negated because the camera keeps WPF's default +Y up direction, which puts
            // higher Y nearer the top of the bitmap, opposite to bitmap row order.
            return new Point3D(convertedPoint.X, -convertedPoint.Y, heightInNewDimension);
        }
        
        /// <summary>
        /// Must run on the dispatcher thread. The viewport is in no visual tree, so Measure and
        /// Arrange must size it before Render. At 96 DPI one unit is one pixel, so the bitmap
        /// matches the readout size, and Pbgra32 is the format RenderTargetBitmap accepts.
        /// </summary>
        private static BitmapSource RenderViewport(UIElement viewport, Rectangle rectangle)
        {
            var size = new Size(rectangle.Width, rectangle.Height);
            viewport.Measure(size);
            viewport.Arrange(new Rect(size));
            var bitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(viewport);
            return Frozen(bitmap);
        }

        /// <summary>
        /// Bridges WPF and GDI+: the render is encoded as BMP in memory and reopened as a
        /// System.Drawing bitmap. That bitmap stays tied to the stream, so both stay open until the
        /// iterator ends or is disposed. Each frame is a separate conversion of the same bitmap
        /// with signalStrength / numberOfFrames.
        /// </summary>
        private static IEnumerable<MicroscopeImage> ToMicroscopeImages(BitmapSource renderBitmap, int binning, double signalStrength = 1, int numberOfFrames = 1)
        {
            using (var stream = new MemoryStream())
            {
                var encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                encoder.Save(stream);
                stream.Position = 0;
                using (var image = System.Drawing.Image.FromStream(stream))
                {
                    var bitmap = (Bitmap)image;
                    for (var i = 0; i < numberOfFrames; ++i)
                    {
                        var rawImage = new RawImage(bitmap.From32BppRgbTo16BppGray(binning, signalStrength / numberOfFrames));
                        var frame = new MicroscopeImage(rawImage);
                        yield return frame;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the triangle twice with opposite winding; WPF draws a GeometryModel3D's Material
        /// only on the front and no BackMaterial is set, so this makes every face visible from both
        /// sides.
        /// </summary>
        private static GeometryModel3D CreateTriangle(Point3D p0, Point3D p1, Point3D p2, Material material)
        {
            var meshGeometry3D = new MeshGeometry3D
                                 {
                                     Positions = new Point3DCollection
                                                 {
                                                     p0,
                                                     p1,
                                                     p2,
                                                     p2,
                                                     p1,
                                                     p0
                                                 },
                                     TriangleIndices = new Int32Collection
                                                       {
                                                           0,
                                                           1,
                                                           2,
                                                           3,
                                                           4,
                                                           5
                                                       }
                                 };
            return Frozen(new GeometryModel3D(meshGeometry3D, material));
        }

        /// <summary>
        /// Builds the three side faces meeting at p3 and no face on the base p0, p1, p2. In each
        /// face the two base vertices use the base normal and the apex a 60/40 mix of face and base
        /// normal. The texture coordinates put the gradient's start (v = 0) on the base and its end
        /// (v = 1) at the apex.
        /// </summary>
        private static Model3D CreateTetrahedron(Point3D p0, Point3D p1, Point3D p2, Point3D p3, Material material)
        {
            // Cross product, not normalised; its direction follows the winding of p0, p1, p2.
            var baseNormal = PlaneNormal(p0, p1, p2);

            Model3D CreateTetrahedronTriangle(Point3D t0, Point3D t1, Point3D t2)
            {
                var normal = PlaneNormal(t0, t1, t2);
                var smoothnessRatio = 0.6;
                var mixedNormal = normal*smoothnessRatio + baseNormal*(1 - smoothnessRatio);
                var meshGeometry3D = new MeshGeometry3D
                                     {
                                         Positions = new Point3DCollection
                                                     {
                                                         t0,
                                                         t1,
                                                         t2
                                                     },
                                         TriangleIndices = new Int32Collection
                                                           {
                                                               0,
                                                               1,
                                                               2
                                                           },
                                         Normals = new Vector3DCollection
                                                   {
                                                       baseNormal,
                                                       baseNormal,
                                                       mixedNormal
                                                   },
                                         TextureCoordinates = new PointCollection
                                                              {
                                                                  new System.Windows.Point(0, 0),
                                                                  new System.Windows.Point(0, 0),
                                                                  new System.Windows.Point(0, 1)
                                                              }
                                     };
                return Frozen(new GeometryModel3D(meshGeometry3D, material));
            }

            return Frozen(new Model3DGroup
                   {
                       Children = new Model3DCollection
                                  {
                                      CreateTetrahedronTriangle(p0, p1, p3),
                                      CreateTetrahedronTriangle(p1, p2, p3),
                                      CreateTetrahedronTriangle(p2, p0, p3)
                                  }
                   });
        }

        /// <summary>
        /// Axis-aligned box with anchor1 and anchor2 as opposite corners, in either order. In the
        /// corner names pXYZ, 0 takes that coordinate from anchor1 and 1 from anchor2. Each of the
        /// six faces is two double-sided triangles.
        /// </summary>
        private static Model3D CreateCube(Point3D anchor1, Point3D anchor2, Material material)
        {
            var (x1, y1, z1) = (anchor1.X, anchor1.Y, anchor1.Z);
            var (x2, y2, z2) = (anchor2.X, anchor2.Y, anchor2.Z);
            var p000 = new Point3D(x1, y1, z1);
            var p100 = new Point3D(x2, y1, z1);
            var p101 = new Point3D(x2, y1, z2);
            var p001 = new Point3D(x1, y1, z2);
            var p010 = new Point3D(x1, y2, z1);
            var p110 = new Point3D(x2, y2, z1);
            var p111 = new Point3D(x2, y2, z2);
            var p011 = new Point3D(x1, y2, z2);
            var box = new Model3DGroup
                      {
                          Children = new Model3DCollection
                                     {
                                         CreateTriangle(p001, p101, p111, material),
                                         CreateTriangle(p001, p111, p011, material),
                                         CreateTriangle(p101, p100, p110, material),
                                         CreateTriangle(p101, p110, p111, material),
                                         CreateTriangle(p100, p000, p010, material),
                                         CreateTriangle(p100, p010, p110, material),
                                         CreateTriangle(p000, p001, p011, material),
                                         CreateTriangle(p000, p011, p010, material),
                                         CreateTriangle(p011, p111, p110, material),
                                         CreateTriangle(p011, p110, p010, material),
                                         CreateTriangle(p101, p001, p000, material),
                                         CreateTriangle(p101, p000, p100, material),
                                     }
                      };
            return Frozen(box);
        }

        /// <summary>
        /// Extrudes the triangle's outline between the lowest and highest Z of the three points.
        /// Example: Z values 0, 0 and 5 give caps at 0 and 5 and three rectangular sides, each as
        /// two triangles.
        /// </summary>
        private static Model3D CreateTriangularPrism(Point3D p0, Point3D p1, Point3D p2, Material material)
        {
            var points = new[] { p0, p1, p2 };
            var minZ = points.Min(x => x.Z);
            var maxZ = points.Max(x => x.Z);

            p0 = new Point3D(p0.X, p0.Y, minZ);
            p1 = new Point3D(p1.X, p1.Y, minZ);
            p2 = new Point3D(p2.X, p2.Y, minZ);
            var p3 = new Point3D(p0.X, p0.Y, maxZ);
            var p4 = new Point3D(p1.X, p1.Y, maxZ);
            var p5 = new Point3D(p2.X, p2.Y, maxZ);
            
            var box = new Model3DGroup
                      {
                          Children = new Model3DCollection
                                     {
                                         CreateTriangle(p0, p2, p1, material),
                                         CreateTriangle(p3, p5, p4, material),
                                         CreateTriangle(p0, p2, p3, material),
                                         CreateTriangle(p2, p5, p3, material),
                                         CreateTriangle(p2, p4, p5, material),
                                         CreateTriangle(p2, p1, p4, material),
                                         CreateTriangle(p1, p0, p3, material),
                                         CreateTriangle(p1, p3, p4, material)
                                     }
                      };
            return Frozen(box);
        }

        /// <summary>
        /// Orthographic view from 20 units up, aimed at the origin, since position plus look
        /// direction is (0, 0, 0). Width 1 matches ConvertReferenceToImageSizePoint, which scales
        /// the larger readout dimension to 1.
        /// </summary>
        private static OrthographicCamera CreateCamera()
        {
            var presentationCamera = new OrthographicCamera
                                     {
                                         Position = new Point3D(0.0001, 0, 20),
                                         LookDirection = new Vector3D(-0.0001, 0, -20),
                                         Width = 1
                                     };
            return Frozen(presentationCamera);
        }

        /// <summary>
        /// Shines along −Z, the way the camera looks, so faces turned toward the camera get the
        /// most light.
        /// </summary>
        private static DirectionalLight CreateLight()
        {
            var presentationLight = new DirectionalLight
                                    {
                                        Color = Colors.White,
                                        Direction = new Vector3D(0, 0, -1)
                                    };
            return Frozen(presentationLight);
        }
        
        /// <summary>
        /// Lists cell anchors covering the field plus two field sizes on every side around the
        /// shift, snapped to cell multiples. Example: field 100 µm, cell 50 µm, shift 30 µm gives a
        /// range of −170 to 230 that snaps to −200 and 200, so 9 × 9 = 81 anchors. At the finest
        /// drawn level each axis can have about 4 × 32 = 128 cells plus one or two.
        /// </summary>
        private IEnumerable<Vector> GetReferenceAnchorPoints(Vector referenceImageSize, Vector gridCellSize, Vector referenceTotalShift)
        {
            var margin = referenceImageSize * 2;
            var invisibleTopLeft = referenceTotalShift - margin;
            var invisibleBottomRight = referenceTotalShift + margin;
            
            var topLeft = PreviousStep(invisibleTopLeft, gridCellSize);
            var bottomRight = PreviousStep(invisibleBottomRight, gridCellSize);

            var anchors = new List<Vector>();
            // x grows by repeated addition, which accumulates floating-point error; the end test
            // is left to _rangeComparer.
            for (var x = topLeft.X; _rangeComparer.Compare(x, bottomRight.X) <= 0; x += gridCellSize.X)
            {
                for (var y = topLeft.Y; _rangeComparer.Compare(y, bottomRight.Y) <= 0; y += gridCellSize.Y)
                {
                    anchors.Add(new Vector(x, y));
                }
            }

            return anchors;
        }

        /// <summary>
        /// Both axes are divided by the same larger dimension, which keeps the aspect ratio: a
        /// 1024×512 readout scales x and y by 1/1024.
        /// </summary>
        private static Vector ToImageSizeRatio(Vector vector, Vector imageSize, Point binning)
        {
            vector = vector.ApplyBinning(binning);
            var maxSize = Math.Max(imageSize.X, imageSize.Y);
            return new Vector(vector.X / maxSize, vector.Y / maxSize);
        }

        /// <summary>
        /// Rescales to the given length: (3, 4) scaled to 10 gives (6, 8).
        /// </summary>
        private static Vector Scale(Vector vector, double scale) => vector / vector.Length * scale;

        /// <summary>
        /// NextDouble is in [0, 1), so a probability of 0.5 gives true about half the time and 1
        /// always gives true.
        /// </summary>
        private static bool RandomBool(Random random, double trueProbability) => random.NextDouble() <= trueProbability;

        /// <summary>
        /// Uniform in [minValue, maxValue): with 2, 6 and a draw of 0.25 the result is 3.
        /// </summary>
        private static double RandomDouble(Random random, double minValue, double maxValue) => random.NextDouble() * (maxValue - minValue) + minValue;

        /// <summary>
        /// maxValue is exclusive.
        /// </summary>
        private static int RandomInt(Random random, int minValue, int maxValue) => random.Next(minValue, maxValue);

        /// <summary>
        /// Direction and length are each uniform, so points gather toward the centre instead of
        /// spreading evenly over the disc.
        /// </summary>
        private static Vector RandomVector(Random random, double minLength, double maxLength)
        {
            var angle = RandomDouble(random, 0, (360.0).ToRadians());
            var length = RandomDouble(random, minLength, maxLength);
            return new Vector(length, 0).Rotate(angle);
        }

        /// <summary>
        /// The length equals twice the triangle's area.
        /// </summary>
        private static Vector3D PlaneNormal(Point3D p0, Point3D p1, Point3D p2)
        {
            var v1 = p1 - p0;
            var v2 = p2 - p0;
            return Vector3D.CrossProduct(v1, v2);
        }

        /// <summary>
        /// Turns parts into a seed. Vectors, points, sizes and doubles are written as rounded
        /// nanometre integers and all else via ToString, with no separator, and the text is hashed.
        /// Example: seed 3, anchor (10 µm, −20 µm) and cell (5 µm, 5 µm) give
        /// "310000-2000050005000". Rounding makes sub-nanometre differences in anchors usually give
        /// the same seed, and string.GetHashCode keeps it stable within one process.
        /// </summary>
        private static int CreateHash(params object[] parts)
        {
            var stringBuilder = new StringBuilder();
            foreach (var part in parts)
            {
                switch (part)
                {
                    case SizeD size:
                        stringBuilder.Append((int)Math.Round(size.Width.ToNano()));
                        stringBuilder.Append((int)Math.Round(size.Height.ToNano()));
                        break;
                    case Vector vector:
                        stringBuilder.Append((int)Math.Round(vector.X.ToNano()));
                        stringBuilder.Append((int)Math.Round(vector.Y.ToNano()));
                        break;
                    case PointD point:
                        stringBuilder.Append((int)Math.Round(point.X.ToNano()));
                        stringBuilder.Append((int)Math.Round(point.Y.ToNano()));
                        break;
                    case double number:
                        stringBuilder.Append((int)Math.Round(number.ToNano()));
                        break;
                    default:
                        stringBuilder.Append(part);
                        break;
                }
            }

            return stringBuilder.ToString().GetHashCode();
        }

        /// <summary>
        /// Snaps each coordinate down to a step multiple. Truncation rounds toward zero, so
        /// negative values take one more step: −170 with step 50 gives −150 − 50 = −200, and −150
        /// also gives −200.
        /// </summary>
        private static Vector PreviousStep(Vector point, Vector stepSize)
        {
            double PreviousDoubleStep(double doublePoint, double doubleStepSize) => doublePoint < 0
                ? (int)(doublePoint / doubleStepSize) * doubleStepSize - doubleStepSize
                : (int)(doublePoint / doubleStepSize) * doubleStepSize;
            return new Vector(PreviousDoubleStep(point.X, stepSize.X), PreviousDoubleStep(point.Y, stepSize.Y));
        }

        /// <summary>
        /// Only magnitudes matter to the callers' divisions and comparisons.
        /// </summary>
        private static Vector AbsoluteSize(Vector size) => new Vector(Math.Abs(size.X), Math.Abs(size.Y));

        /// <summary>
        /// Frozen so brush and material can be reused across scenes and threads. The vertical
        /// gradient from (0, 0) to (0, 1) is sampled through the texture coordinates
        /// CreateTetrahedron assigns.
        /// </summary>
        private static Material GetGradientMaterial(byte fromShade, byte toShade)
        {
            var tupleKey = (fromShade, toShade);
            if (_sceneMaterials.TryGetValue(tupleKey, out var material))
                return material;

            var fromColor = Color.FromArgb(255, fromShade, fromShade, fromShade);
            var toColor = Color.FromArgb(255, toShade, toShade, toShade);
            var linearGradient = Frozen(new LinearGradientBrush(fromColor, toColor, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1)));
            material = Frozen(new DiffuseMaterial(linearGradient));
            _sceneMaterials[tupleKey] = material;
            return material;
        }
        
        /// <summary>
        /// Shares the cache with gradients under the key (shade, shade).
        /// </summary>
        private static Material GetSolidMaterial(byte shade)
        {
            var tupleKey = (shade, shade);
            if (_sceneMaterials.TryGetValue(tupleKey, out var material))
                return material;

            var color = Color.FromArgb(255, shade, shade, shade);
            var solidGradient = Frozen(new SolidColorBrush(color));
            material = Frozen(new DiffuseMaterial(solidGradient));
            _sceneMaterials[tupleKey] = material;
            return material;
        }

        /// <summary>
        /// Freeze makes the object read-only and usable from threads other than the one that built
        /// it; it throws if the object cannot be frozen.
        /// </summary>
        private static T Frozen<T>(T param) where T : Freezable
        {
            param.Freeze();
            return param;
        }

        /// <summary>
        /// e is the sample id now on the stage.
        /// </summary>
        private void SampleLoaderServiceOnSlotCartridgeOnStageUpdated(object sender, int e)
        {
            SetCurrentSample(e);
        }

        /// <summary>
        /// Id −1 keeps its fixed entry. Any other id gets a new shift of up to 100 µm in a random
        /// direction, replacing the old shift, plus a rotation change within ±10° added to the old
        /// rotation. Rotation therefore builds up over reloads: 3° then −5° leaves −2°.
        /// </summary>
        private void SetCurrentSample(int sampleId)
        {
            _currentSample = sampleId;
            if (sampleId == -1)
            {
                return;
            }

            var newShiftVector = RandomVector(_reloadRandom, 0, 100d.FromMicro());
            var newRotation = RandomDouble(_reloadRandom, -10.0.ToRadians(), 10.0.ToRadians());
            if (_samplesDisplacements.TryGetValue(sampleId, out var sample))
            {
                newRotation += sample.rotation;
            }
            _samplesDisplacements[sampleId] = (newShiftVector, newRotation);
        }

        private void UnsubscribeFromEvents()
        {
            if (_sampleLoaderService != null)
            {
                _sampleLoaderService.SlotCartridgeOnStageUpdated -= SampleLoaderServiceOnSlotCartridgeOnStageUpdated;
            }
        }

        /// <summary>
        /// Repeat calls do nothing; the only cleanup is detaching from the loader event, done when
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                UnsubscribeFromEvents();
            }

            _disposed = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
