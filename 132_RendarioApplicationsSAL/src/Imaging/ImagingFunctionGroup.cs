/*
 * Acts as the imaging entry point: at construction it builds an image data source manager, a
 * detector manager and the multi-frame grab actions, and every grab request is routed through
 * them. A single grab uses the beam's default data source, or a mix quad's source when the mix
 * settings name a quad, and lets that source acquire. A multi-detector grab maps each detector or
 * data source to a quad index, checks the combination, scans all sources together and reads one
 * image per source. It can also fold extra frames into a drift-corrected integrated image. The
 * databar helpers copy the live beam's databar configuration and user label into a DatabarLayer
 * supplied by the caller.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Common.Imaging;
    using Common.SAL.Microscope;
    using DatabarConfigLib;
    using Rendario.Applications.SAL.Alignments;
    using Rendario.Applications.SAL.Beams;
    using Rendario.Applications.SAL.Imaging.Magcal;
    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.Infrastructure.DataSources;
    using Rendario.Common.Quantities;
    using Rendario.ImageProcessing;
    using Rendario.ImageProcessing.Interface.Raw;
    using Rendario.ImageProcessing.Interface.Raw.Enums;
    using Rendario.Imaging;
    using Rendario.Imaging.DisplayClient;
    using ViewServerLib;
    using System.ServiceModel;

    /// <summary>
    /// The overridden Initialize is empty, so the fields are filled only by
    /// InitializeImagingFunctionGroup, which the constructor calls after the base constructor.
    /// </summary>
    public class ImagingFunctionGroup : FunctionGroup, IImaging
    {
        private IImageDataSourceManager imageDataSourceManager;

        /// <summary>
        /// The concrete DetectorManager is kept next to its logging wrapper because
        /// AttachDetectorConfiguration and GetDualBeamDataSource are called on the concrete object,
        /// while SetDetector goes through the wrapped interface.
        /// </summary>
        private DetectorManager detectorManagerObj;
        private IDetectorManager detectorManager;

        /// <summary>
        /// Scans a set of data sources together for a given frame count; GrabMultipleImagesInternal
        /// and both DCI branches drive it.
        /// </summary>
        private OMObjectMultipleGrabFrameAction multipleFrameAction;
        /// <summary>
        /// Used only by the data-source GrabImage overload, and only when the grab settings carry a
        /// non-empty ReducedAreaRegion.
        /// </summary>
        private GrabMultipleImagesWithReducedAreaAction multipleFrameDCFIReducedAreaAction;
        /// <summary>
        /// Only handed out through the FastAcquireImage property; no grab path in this class calls
        /// it.
        /// </summary>
        private IFastAcquireImage fastAcquireImage;

        /// <summary>
        /// Consulted before every multi-source grab; when it reports IsAvailable as false, any
        /// combination of sources is let through.
        /// </summary>
        private DataSourceCombinationCheck dataSourceCombinationCheck;


        public ImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
            : base(configuration, sessionInfo)
        {
            this.InitializeImagingFunctionGroup(configuration, sessionInfo, beams);
        }

        /// <summary>
        /// Creates every collaborator; calling it again replaces all of them with new instances.
        /// </summary>
        public void InitializeImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, IBeams beams)
        {
            this.imageDataSourceManager = SalLogger.Create<ImageDataSourceManager, IImageDataSourceManager>(
                new object[]
                {
                    this,
                    beams,
                    sessionInfo,
                    configuration
                });

            this.detectorManagerObj = new DetectorManager(configuration, sessionInfo, beams);
            this.detectorManager = SalLogger.Wrap<IDetectorManager>(this.detectorManagerObj);

            this.multipleFrameAction = new OMObjectMultipleGrabFrameAction(sessionInfo, "Instrument.DataSources.MultipleGrabFrame");

            this.dataSourceCombinationCheck = new DataSourceCombinationCheck(configuration, sessionInfo);
            // Receives the base class Configuration property, not the configuration parameter
            // passed to this method.
            this.multipleFrameDCFIReducedAreaAction = new GrabMultipleImagesWithReducedAreaAction(sessionInfo, this.Configuration);
            this.fastAcquireImage = new FastAcquireImage(sessionInfo, "Instrument.DataSources.FastAcquireImage");
        }

        protected override void Initialize()
        {
        }


        /// <summary>
        /// Writes the label into the user memento of the active beam for the given beam's dual-beam
        /// data source; GetxTUIConsiguredDatabarInfo reads it back from the same memento under the
        /// item name Label.
        /// </summary>
        public void SetXTUIDatabarLabel(Common.Metadata.BeamType beam, string label)
        {
            IUserMemento userMemento = (IUserMemento)this.detectorManagerObj.GetDualBeamDataSource(beam).ActiveBeam.UserMemento;
            userMemento.set_Value("Label", label);
        }

        /// <summary>
        /// Fills the caller's DatabarLayer in place from the active beam's databar configurator and
        /// user memento; the ref parameter is only cast and never reassigned, so the caller keeps
        /// the same reference.
        /// </summary>
        public void GetxTUIConsiguredDatabarInfo(ref object databar, Common.Metadata.BeamType beam)
        {
            var databarobj = databar as DatabarLayer;

            // A null argument also lands here, because the as-cast yields null both for null and
            // for a wrong type.
            if (databarobj == null)
            {
                throw new SALImagingException("databar parameter is not of type 'DatabarLayer'");
            }

            var ds = this.detectorManagerObj.GetDualBeamDataSource(beam);
            Configurator c = ds.ActiveBeam.DatabarConfigurator;
            UserMemento m = ds.ActiveBeam.UserMemento;
            int paneCount = c.PaneCount;

            databarobj.PhysicalWidth = c.PhysicalWidthItem;
            databarobj.FontFace = c.FontFace;

            // Memento items are indexed from 1 to ItemCount. An item named Label in any letter
            // case sets the label, and if several items match, the last one wins.
            for (int paneIndex = 1; paneIndex <= m.ItemCount; paneIndex++)
            {
                var itemName = m.get_ItemName(paneIndex);
                var value = m.get_Value(itemName);

                if (string.Compare(itemName, "Label", true) == 0)
                {
                    databarobj.Label = value;
                }
            }

            // Panes are indexed from 0. The pane type chooses item, icon or bitmap handling, and
            // panes of any other type add nothing.
            for (int i = 0; i < paneCount; i++)
            {
                string objName = null, id = null, frmt = null;
                double offset = 0, scale = 0;
                enDatabarFormatType frmtType = default(enDatabarFormatType);
                int width = 0;
                bool @private = false;

                var paneType = c.GetPaneType(i);
                if (paneType == enDatabarPaneType.DatabarPaneItem)
                {
                    c.GetItemPaneConfig(i, ref objName, ref id, ref frmt, ref offset, ref scale, ref frmtType, ref width, ref @private);
                    // The id match is case-sensitive. A mag item is added with the configurator's
                    // PhysicalWidthItem as its object name and the MagicNum format, instead of the
                    // pane's own object name and converted format type.
                    if (string.Compare(id, "mag") == 0)
                    {
                        databarobj.AddItem(c.PhysicalWidthItem, id, frmt, offset, scale, DatabarLayer.ItemFormat.MagicNum, width, @private);
                    }
                    else
                    {
                        databarobj.AddItem(objName, id, frmt, offset, scale, ImagingDatabarFormatTypeHelper.ConvertxTDatabarFormatToImagingDatabarFormat(frmtType), width, @private);
                    }
                }
                else if (paneType == enDatabarPaneType.DatabarPaneUserIcon)
                {
                    string resourceName = null;
                    int resourceID = 0;

                    // If reading the icon config or adding the icon throws, the exception is
                    // swallowed, that pane is left out and the loop goes on to the next pane.
                    try
                    {
                        c.GetIconPaneConfig(i, ref resourceName, ref resourceID);
                        databarobj.AddIcon(resourceName, resourceID);
                    }
                    catch
                    {
                    }
                }
                else if (paneType == enDatabarPaneType.DatabarPaneUserBitmap)
                {
                    string resourceName = null;

                    // If reading the bitmap config or adding the bitmap throws, the exception is
                    // swallowed and that pane is skipped, as with icons.
                    try
                    {
                        c.GetBitmapPaneConfig(i, ref resourceName);

                        databarobj.AddBitmap(resourceName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Hands out the logging wrapper, not the concrete DetectorManager.
        /// </summary>
        public IDetectorManager DetectorManager
        {
            get { return this.detectorManager; }
        }

        public IImageDataSourceManager ImageDataSourceManager
        {
            get { return this.imageDataSourceManager; }
        }

        IImageDataSourceManager IImaging.ImageDataSourceManager
        {
            get { return this.ImageDataSourceManager; }
        }

        public IDataSourceCombinationCheck DataSourceCombinationCheck
        {
            get { return this.dataSourceCombinationCheck; }
        }

        /// <summary>
        /// Starts from the beam's default data source. With mix settings it may switch to the
        /// quad's source, optionally mark that source active in its quad, and attach the mix's
        /// detector configuration before the chosen source grabs.
        /// </summary>
        public AdornedImage GrabImage(Common.Metadata.BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            IImageDataSource imageDataSource = this.imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType);

            if (grabSettings.MixSettings != null)
            {
                // QuadIndex None keeps the default source; any other value is cast to the int quad
                // index that GetImageDataSource expects.
                if (grabSettings.MixSettings.QuadIndex != MixQuadIndex.None)
                {
                    imageDataSource = this.imageDataSourceManager.GetImageDataSource(imagingSourceType, (int)grabSettings.MixSettings.QuadIndex);
                }

                // In this overload SetActiveBeamInQuad is honoured only when MixSettings is
                // present.
                if (grabSettings.SetActiveBeamInQuad)
                {
                    imageDataSource.SetActiveInQuad();
                }

                detectorManagerObj.AttachDetectorConfiguration(imagingSourceType, grabSettings.MixSettings);
            }

            return imageDataSource.GrabImage(grabSettings);
        }

        /// <summary>
        /// A disk grab always uses the beam's default source, with no mix, quad or detector
        /// handling.
        /// </summary>
        public void GrabDiskImage(Common.Metadata.BeamType imagingSourceType, ImageGrabSettingsFile grabSettings)
        {
            IImageDataSource imageDataSource = this.imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType);
            imageDataSource.GrabDiskImage(grabSettings);
        }

        /// <summary>
        /// Sets the detector on the beam without a quad index, then delegates to the mix-aware
        /// overload, so mix settings in grabSettings still apply.
        /// </summary>
        public AdornedImage GrabImage(
            Common.Metadata.BeamType imagingSourceType,
            ImageGrabSettings grabSettings,
            Detector detector)
        {
            this.detectorManager.SetDetector(imagingSourceType, detector);
            return this.GrabImage(imagingSourceType, grabSettings);
        }

        /// <summary>
        /// Returns one image per detector, keyed by DetType. The detector types must be distinct,
        /// because the result is built with Dictionary.Add.
        /// </summary>
        public IDictionary<DetectorType, AdornedImage> GrabImage(
            Common.Metadata.BeamType imagingSourceType,
            ImageGrabSettings grabSettings,
            IList<Detector> detectors)
        {
            // Accepts one to four detectors, one for each quad index from 1 to 4.
            if (detectors.Count > 4)
            {
                throw new ArgumentOutOfRangeException("detectors", "Cannot provide more then 4 detectors.");
            }
            else if (detectors.Count == 0)
            {
                throw new ArgumentOutOfRangeException("detectors", "No detectors provided.");
            }

            // BigSnapshot settings are refused before any detector or source is touched.
            if (ImageAcquisitionBase.IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }

            // Mag-cal corrections are applied before detectors are set up;
            // ApplyMagCalCorrectionValues acts only for the electron beam.
            ApplyMagCalCorrectionValues(imagingSourceType);

            // A FiberView in-column detector only takes the mix path when mix settings are also
            // given. On that path the quad's data source is registered under the FiberView
            // detector type.
            bool hasFiberViewDetector = detectors.Any(o => o.DetType == DetectorType.FiberViewInCol) &&
                                        grabSettings.MixSettings != null;

            // Maps each data source back to its detector type, so the results, keyed by source,
            // can be rekeyed by detector type at the end.
            Dictionary<IImageDataSource, DetectorType> dataSources = new Dictionary<IImageDataSource, DetectorType>();

            // On the FiberView path only the quad's single source is grabbed. The other detectors
            // in the list are never set and produce no image.
            if (hasFiberViewDetector)
            {
                var imageDataSource = this.imageDataSourceManager.GetImageDataSource(imagingSourceType, (int)grabSettings.MixSettings.QuadIndex);
                dataSources.Add(imageDataSource, DetectorType.FiberViewInCol);

                if (grabSettings.SetActiveBeamInQuad)
                {
                    imageDataSource.SetActiveInQuad();
                }

                detectorManagerObj.AttachDetectorConfiguration(imagingSourceType, grabSettings.MixSettings);
            }
            else
            {
                // Quad indices start at 1, so list element 0 goes to quad 1. For example, three
                // detectors fill quads 1, 2 and 3 and leave quad 4 alone.
                for (int i = 1; i <= detectors.Count; i++)
                {
                    var detector = detectors[i - 1];

                    this.detectorManager.SetDetector(imagingSourceType, detector, i);

                    var imageDataSource = this.imageDataSourceManager.GetImageDataSource(imagingSourceType, i);
                    dataSources.Add(imageDataSource, detector.DetType);

                    if (grabSettings.SetActiveBeamInQuad)
                    {
                        imageDataSource.SetActiveInQuad();
                    }
                }
            }

            // The combination check runs after every source is set up and before any scan starts.
            EnsureDataSourceCombinationIsUsable(dataSources.Keys);

            IDictionary<IImageDataSource, AdornedImage> results;
            // Drift-corrected integration runs only for more than one frame with the BeforFreezing
            // strategy. Otherwise a single scan call covers NumberOfFrames.
            if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.BeforFreezing)
            {
                results = GrabMultipleImagesDci(dataSources.Keys, grabSettings);
            }
            else
            {
                results = GrabMultipleImagesInternal(dataSources.Keys, grabSettings);
            }


            // Rekeys each result from its data source to the detector type recorded when the
            // sources were collected.
            var remappedResults = new Dictionary<DetectorType, AdornedImage>();
            foreach (var keyValuePair in results)
            {
                remappedResults.Add(dataSources[keyValuePair.Key], keyValuePair.Value);
            }

            return remappedResults;
        }

        /// <summary>
        /// Other beam types return without changes; for the electron beam the single-point mag-cal
        /// corrections are read from the microscope's electron optics alignment and applied.
        /// </summary>
        internal void ApplyMagCalCorrectionValues(Common.Metadata.BeamType beamType)
        {
            if (beamType.Equals(Common.Metadata.BeamType.Electron))
            {
                var magcal = (Microscope.GetMicroscopeInterface() as IMicroscopeAlignments).Alignments.ElectronOpticsAlignment.MagCalSinglePointCorrections;

                magcal.ApplyMagCalCorrections();
            }
        }

        /// <summary>
        /// The caller picks the sources directly, so no detector is set here. The beam type for
        /// mag-cal comes from the first source only.
        /// </summary>
        public IDictionary<IImageDataSource, AdornedImage> GrabImage(ImageGrabSettings grabSettings, IList<IImageDataSource> dataSources)
        {
            if (dataSources.Count > 4)
            {
                throw new ArgumentOutOfRangeException("dataSources", "Cannot provide more then 4 data sources.");
            }
            else if (dataSources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSources", "No data sources provided.");
            }

            if (ImageAcquisitionBase.IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }

            ApplyMagCalCorrectionValues(dataSources[0].GetImagingSourceType());

            // Every source is marked active in its quad before the combination check runs.
            foreach (var imageDataSource in dataSources)
            {
                if (grabSettings.SetActiveBeamInQuad)
                {
                    imageDataSource.SetActiveInQuad();
                }
            }

            EnsureDataSourceCombinationIsUsable(dataSources);

            IDictionary<IImageDataSource, AdornedImage> results;
            // A non-empty ReducedAreaRegion takes priority over DCI. The first source's
            // acquisition object is cast to ImageAcquisitionAdornedImage so it can apply its own
            // mag-cal values before the reduced-area action starts.
            if (!grabSettings.ReducedAreaRegion.IsEmpty)
            {
                ((ImageAcquisitionAdornedImage)dataSources[0].AdornedImageAcquisition).ApplyMagCalCorrectionValues();
                results = this.multipleFrameDCFIReducedAreaAction.Start(dataSources, grabSettings);
            }
            else if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.BeforFreezing)
            {
                results = GrabMultipleImagesDci(dataSources, grabSettings);
            }
            else
            {
                results = GrabMultipleImagesInternal(dataSources, grabSettings);
            }

            return results;
        }

        /// <summary>
        /// Throws BadMultiDetectorCombinationException only when the check is available and refuses
        /// the set of sources.
        /// </summary>
        private void EnsureDataSourceCombinationIsUsable(IEnumerable<IImageDataSource> dataSources)
        {
            if (DataSourceCombinationCheck.IsAvailable)
            {
                if(!DataSourceCombinationCheck.CanGrabSingleFrame(dataSources))
                {
                    throw new BadMultiDetectorCombinationException();
                }
            }
        }

        /// <summary>
        /// One Execute call scans all sources for NumberOfFrames. Each source's image is then read
        /// with strict validation, index 0, a Time of 30.0 and the requested color depth.
        /// </summary>
        private IDictionary<IImageDataSource, AdornedImage> GrabMultipleImagesInternal(
            ICollection<IImageDataSource> dataSources,
            ImageGrabSettings grabSettings)
        {
            this.multipleFrameAction.Execute(dataSources,
                                             grabSettings.ScanResolution,
                                             grabSettings.ColorDepth,
                                             (double)grabSettings.DwellTime,
                                             grabSettings.NumberOfFrames,
                                             grabSettings.LineIntegration,
                                             grabSettings.ScanInterlacing);

            var results = new Dictionary<IImageDataSource, AdornedImage>();

            foreach (var imageDataSource in dataSources)
            {
                results.Add(imageDataSource, imageDataSource.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.iGIV_STRICT, 0, new Time(30.0), grabSettings.ColorDepth)));
            }

            return results;
        }

        /// <summary>
        /// Scans one frame and keeps it as each source's first frame, then runs NumberOfFrames - 1
        /// further single-frame scans. For example, a NumberOfFrames of 4 gives four frames per
        /// source. EnableDCFIWithCVL chooses between pairwise CVL folding and the image-processing
        /// drift-corrected imaging object.
        /// </summary>
        private IDictionary<IImageDataSource, AdornedImage> GrabMultipleImagesDci(
            ICollection<IImageDataSource> dataSources,
            ImageGrabSettings grabSettings)
        {
            var results = new Dictionary<IImageDataSource, AdornedImage>();
            // The processing interface serves histogram stretching and recoding in both branches,
            // and frame registration in the non-CVL branch.
            var processing = ImgProc.GetIRawImageProcessing();

            multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);

            SalLogger.Log( $@"EnableDCFIWithCVL = [{Configuration.EnableDCFIWithCVL}]" );

            SalLogger.Log( "Note multithreading is not implemented here" );

            if (Configuration.EnableDCFIWithCVL)
            {
                // The CVL path integrates frames 1 to N, the first frame included, folded
                // pairwise with running indices 1 to N-1.
                var images = new Dictionary<IImageDataSource, List<IAdornedBitmapSource>>();
                // The integration region is the full scan area, starting at the origin.
                var rectVal = new Rectangle(0, 0, grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
                var template = new Dictionary<IImageDataSource, AdornedBitmapSource>();
                var mementos = new Dictionary<IImageDataSource, Memento>();

                foreach (var imageDataSource in dataSources)
                {
                    // The first frame is read as a full AdornedImage because its metadata and
                    // context memento are reused for the final image; later frames are read raw.
                    AdornedImage dci = imageDataSource.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.iGIV_STRICT, 0, new Time(30.0), grabSettings.ColorDepth));
                    AdornedBitmapSource t = dci.Image.ToAdornedBitmapSource();
                    t.Metadata = dci.Metadata;

                    template.Add(imageDataSource, t);
                    mementos.Add(imageDataSource, dci.Context);
                    images.Add(imageDataSource, new List<IAdornedBitmapSource> { t });
                }

                for (int i = 1; i < grabSettings.NumberOfFrames; i++)
                {
                    multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);
                    foreach (var dataSource in template.Keys)
                    {
                        var frame = dataSource.AdornedImageAcquisition.GetRawImage(new ImageGetSettings(GetImageValidation.iGIV_STRICT, 0, new Time(30.0), grabSettings.ColorDepth));
                        var tempFrame = (IAdornedBitmapSource)frame.ToAdornedBitmapSource();

                        images[dataSource].Add(tempFrame);
                        // The raw frame is disposed as soon as it has been converted; only the
                        // converted bitmap in the list is used afterwards.
                        frame.Dispose();
                    }
                }

                foreach (var dataSource in dataSources)
                {
                    var internalImages = images[dataSource];
                    var count = internalImages.Count();

                    var dciImage = internalImages.First();

                    // Folds the frames in order, combining the running result with frame i and
                    // passing i. For example, four frames give calls with i = 1, 2 and 3, and a
                    // single frame leaves the first frame unchanged.
                    for (int i = 1; i < count; i++)
                    {
                        var temp = internalImages.ElementAt(i);
                        dciImage = ComputerVisionLibrary.CVL.Operators.DriftCorrectedFrameIntegrationRealTime(dciImage, temp, rectVal, i);
                    }

                    var outputImage = dciImage.ToRawImage();

                    // The optional stretch takes its tail fractions and gray levels from
                    // DriftCorrectionSettings.
                    if (grabSettings.StretchHistogram)
                    {
                        outputImage = processing.ContrastBrightness.StretchHistogram(outputImage, grabSettings.DriftCorrectionSettings.BottomTailFraction, grabSettings.DriftCorrectionSettings.TopTailFraction, grabSettings.DriftCorrectionSettings.BottomGrayLevel, grabSettings.DriftCorrectionSettings.TopGrayLevel);
                    }

                    // Recodes only when the bit depth differs from the requested ColorDepth.
                    if (outputImage.Descriptor.Bits != grabSettings.ColorDepth)
                    {
                        outputImage = processing.Conversions.Recode(outputImage, Reformat_Layout.Reformat_Layout_NoReformat, grabSettings.ColorDepth, RawImageEncoding.Raw);
                    }


                    // Marks the template metadata as drift-corrected frame integration with the
                    // frame count; the metadata object is changed in place and then reused for the
                    // result.
                    if (grabSettings.DciStrategy != DciStrategy.None)
                    {
                        template[dataSource].Metadata.BinaryResult.FilterType = Common.Metadata.FilterTypeValues.DriftCorrectedFrameIntegration;
                        template[dataSource].Metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                    }

                    // Combines the processed raw image with the first frame's memento, metadata
                    // and context string.
                    var final = new AdornedImage(outputImage, mementos[dataSource], template[dataSource].Metadata, template[dataSource].ContextAsString) { IsValidRendarioImage = true };
                    results.Add(dataSource, final);
                }
            }
            else
            {
                // Each source gets a drift-corrected imaging object seeded with its first frame.
                // Later raw frames are added to it, and DCImage returns the integrated result.
                var registrations = new Dictionary<IImageDataSource, IDriftCorrectedImaging>();
                var template = new Dictionary<IImageDataSource, AdornedImage>();
                foreach (var dataSource in dataSources)
                {

                    AdornedImage image = dataSource.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.iGIV_STRICT, 0, new Time(30.0), grabSettings.ColorDepth));
                    registrations.Add(dataSource, processing.FeatureAlignment.GetDriftCorrectedImaging(image.Image));

                    template.Add(dataSource, image);
                }

                for (int i = 1; i < grabSettings.NumberOfFrames; i++)
                {
                    multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);
                    foreach (var dataSource in registrations.Keys)
                    {
                        var image = dataSource.AdornedImageAcquisition.GetRawImage(new ImageGetSettings(GetImageValidation.iGIV_STRICT, 0, new Time(30.0), grabSettings.ColorDepth));
                        // The frame is added to its source's registration before it is disposed.
                        registrations[dataSource].AddImage(image);
                        image.Dispose();
                    }
                }

                foreach (var dataSource in dataSources)
                {
                    var image = registrations[dataSource].DCImage;

                    if (grabSettings.StretchHistogram)
                    {
                        image = processing.ContrastBrightness.StretchHistogram(image, grabSettings.DriftCorrectionSettings.BottomTailFraction, grabSettings.DriftCorrectionSettings.TopTailFraction, grabSettings.DriftCorrectionSettings.BottomGrayLevel, grabSettings.DriftCorrectionSettings.TopGrayLevel);
                    }

                    // As in the CVL branch, recoding happens only when the bit depth differs from
                    // ColorDepth.
                    if (image.Descriptor.Bits != grabSettings.ColorDepth)
                    {
                        image = processing.Conversions.Recode(image, Reformat_Layout.Reformat_Layout_NoReformat, grabSettings.ColorDepth, RawImageEncoding.Raw);
                    }

                    if (grabSettings.DciStrategy != DciStrategy.None)
                    {
                        template[dataSource].Metadata.BinaryResult.FilterType = Common.Metadata.FilterTypeValues.DriftCorrectedFrameIntegration;
                        template[dataSource].Metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                    }

                    // Reuses the first frame's context, metadata and context string around the
                    // integrated image.
                    AdornedImage result = new AdornedImage(image, template[dataSource].Context, template[dataSource].Metadata, template[dataSource].ContextAsString) { IsValidRendarioImage = true };
                    results.Add(dataSource, result);
                }
            }

            return results;
        }

        /// <summary>
        /// Acquires through the default source's bitmap-source acquisition, with no mix, quad or
        /// detector handling.
        /// </summary>
        public IAdornedBitmapSource GrabAdornedBitmapSource(Common.Metadata.BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            IImageDataSource imageDataSource = this.imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType);
            return imageDataSource.AdornedBitmapSourceAcquisition.AcquireImage(grabSettings);
        }

        /// <summary>
        /// Grabs in the same way as GrabAdornedBitmapSource and then converts the result to a
        /// stream.
        /// </summary>
        public global::Common.Imaging.IAdornedImageStream GrabAdornedImageStream(Common.Metadata.BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            return this.GrabAdornedBitmapSource(imagingSourceType, grabSettings).ToAdornedImageStream();
        }

        /// <summary>
        /// Reports mix availability by loading Rendario.XT.Instrument.gen.dll from this assembly's
        /// directory and looking for any type named IDetectorConfiguration. It does this on every
        /// read, and if the file is missing the getter throws.
        /// </summary>
        public bool IsPiaMixingAvailable
        {
            get
            {
                var xTNetAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var xTInstrumentAssembly = Assembly.LoadFrom(Path.Combine(xTNetAssemblyPath, "Rendario.XT.Instrument.gen.dll"));
                return xTInstrumentAssembly.GetTypes().Any(o => o.Name == "IDetectorConfiguration");
            }
        }

        public IFastAcquireImage FastAcquireImage
        {
            get { return this.fastAcquireImage; }
        }
    }
}
