/*
 * Acquires images from beam imaging sources, choosing data sources by beam and quad index, binding
 * detectors to them and running single, multi-frame or drift-corrected integrated grabs. The
 * constructor builds the collaborators: a data source manager, one detector manager held both raw
 * and wrapped, the multi-frame grab actions and a combination check. The multi-source grabs follow
 * one order: validate the count, apply electron MagCal corrections, activate sources in their
 * quad, reject unusable combinations, then pick the reduced-area, DCI or plain multi-frame path.
 * It also copies the active beam's databar layout and label into a display databar layer.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.ImageProcessing.Interface.Raw;
using Rendario.ImageProcessing.Interface.Raw.Enums;
using Rendario.Imaging;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;
using ComputerVisionLibrary;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.IO;
using Memento = Rendario.Imaging.Memento;

namespace Rendario.Applications.SAL.Imaging
{
    public class ImagingFunctionGroup : FunctionGroup, IImaging
    {
        /// <summary>
        /// Created through SalLogger.Create and handed out by the ImageDataSourceManager property.
        /// Every grab path resolves its data sources here.
        /// </summary>
        private IImageDataSourceManager imageDataSourceManager;
        /// <summary>
        /// Concrete detector manager, used directly for GetDualBeamDataSource in the databar
        /// methods and for AttachDetectorConfiguration with mix settings.
        /// </summary>
        private DetectorManager detectorManagerObj;
        /// <summary>
        /// The object SalLogger.Wrap returns around detectorManagerObj. SetDetector calls and the
        /// public DetectorManager property go through it.
        /// </summary>
        private IDetectorManager detectorManager;
        /// <summary>
        /// Runs one grab across a whole collection of data sources. The plain multi-frame path
        /// passes all frames in one call, and the DCI path passes one frame per call.
        /// </summary>
        private OMObjectMultipleGrabFrameAction multipleFrameAction;
        /// <summary>
        /// Used only by the data-source overload of GrabImage, when the settings carry a non-empty
        /// ReducedAreaRegion.
        /// </summary>
        private GrabMultipleImagesWithReducedAreaAction multipleFrameDCFIReducedAreaAction;        
        private IFastAcquireImage fastAcquireImage;
        private DataSourceCombinationCheck dataSourceCombinationCheck;



        public ImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, Beams.IBeams beams)
            : base(configuration, sessionInfo)
        {
            InitializeImagingFunctionGroup(configuration, sessionInfo, beams);
        }

        /// <summary>
        /// Public, so calling it again replaces every collaborator. The raw detector manager is
        /// created before it is wrapped because the wrapper is built around that same object.
        /// </summary>
        public void InitializeImagingFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo, Beams.IBeams beams)
        {
            imageDataSourceManager = (IImageDataSourceManager)SalLogger.Create<ImageDataSourceManager, IImageDataSourceManager>(this, beams, sessionInfo, configuration);
            detectorManagerObj = new DetectorManager(configuration, sessionInfo, beams);
            detectorManager = SalLogger.Wrap<IDetectorManager>(detectorManagerObj);
            multipleFrameAction = new OMObjectMultipleGrabFrameAction(sessionInfo, "Instrument.DataSources.MultipleGrabFrame");
            dataSourceCombinationCheck = new DataSourceCombinationCheck(configuration, sessionInfo);
            multipleFrameDCFIReducedAreaAction = new GrabMultipleImagesWithReducedAreaAction(sessionInfo, Configuration);
            fastAcquireImage = new FastAcquireImage(sessionInfo, "Instrument.DataSources.FastAcquireImage");
        }

        protected override void Initialize()
        {

        }

        /// <summary>
        /// Stores the label under the "Label" key of the active beam's user memento, which
        /// GetxTUIConsiguredDatabarInfo reads back into a databar layer.
        /// </summary>
        public void SetXTUIDatabarLabel(BeamType beam, string label)
        {
            Rendario.XT.ViewServer.gen.IDualBeamDataSource dualBeam = detectorManagerObj.GetDualBeamDataSource(beam);
            dualBeam.ActiveBeam.UserMemento.set_Value("Label", label);
        }

        /// <summary>
        /// Fills the passed DatabarLayer from the active beam's databar configurator. It sets
        /// physical width and font, takes the label from the user memento, then adds one icon,
        /// bitmap or info item per pane in pane order. Other pane types add nothing.
        /// </summary>
        public void GetxTUIConsiguredDatabarInfo(ref object databar, BeamType beam)
        {
            Rendario.Imaging.DisplayClient.DatabarLayer m_TiffEditableDataBar = databar as Rendario.Imaging.DisplayClient.DatabarLayer;
            // Anything that is not a DatabarLayer, null included, is rejected before the
            // instrument is queried.
            if (m_TiffEditableDataBar == null)
            {
                throw new SALImagingException("databar parameter is not of type 'DatabarLayer'");
            }

            Rendario.XT.ViewServer.gen.IDualBeamDataSource dualBeam = detectorManagerObj.GetDualBeamDataSource(beam);
            Configurator xtuiDataBarConfigurator = dualBeam.ActiveBeam.DatabarConfigurator;
            UserMemento impUserMemento = dualBeam.ActiveBeam.UserMemento;
            int iPaneCount = xtuiDataBarConfigurator.PaneCount;
            m_TiffEditableDataBar.PhysicalWidth = xtuiDataBarConfigurator.PhysicalWidthItem;
            m_TiffEditableDataBar.FontFace = xtuiDataBarConfigurator.FontFace;

            // get userdata parser setting
            int nCount = impUserMemento.ItemCount;
            // Memento item names use a 1-based index, so i + 1 runs from 1 to ItemCount. The key
            // match ignores case, and a later "Label" item overwrites an earlier one.
            for (int i = 0; i < nCount; i++)
            {
                string strKey = impUserMemento.get_ItemName(i + 1);
                string strValue = impUserMemento.get_Value(strKey);
                System.Diagnostics.Debug.WriteLine(strKey + "=" + strValue);
                if (string.Compare(strKey, "Label", true) == 0)
                {
                    m_TiffEditableDataBar.Label = strValue;
                }
            }

            //Get Databar configuration and setup objecfy datqabar
            for (int i = 0; i < iPaneCount; i++)
            {
                enDatabarPaneType type = xtuiDataBarConfigurator.GetPaneType(i);

                if (type == enDatabarPaneType.DAT_PANE_ICON)
                {
                    int align = 0;
                    string  filename = "";
                    // A failure reading or adding an icon pane is swallowed so the remaining panes
                    // are still added. Bitmap panes are handled the same way below.
                    try
                    {
                        xtuiDataBarConfigurator.GetIconPaneConfig(i, ref filename, ref align);
                        m_TiffEditableDataBar.AddIcon(filename, align);
                    }
                    catch
                    { }
                }
                else if (type == enDatabarPaneType.DAT_PANE_BITMAP)
                {
                    string filename = "";
                    try
                    {
                        xtuiDataBarConfigurator.GetBitmapPaneConfig(i, ref filename);
                        m_TiffEditableDataBar.AddBitmap(filename);
                    }
                    catch
                    { }
                }
                else if (type == enDatabarPaneType.DAT_PANE_INFO)//Normal info pane
                {
                    string strName = "";
                    string strField = "";
                    string value = "";
                    double fValue1 = 0.0;
                    double fValue2 = 0.0;
                    enDatabarFormatType nFormat = enDatabarFormatType.DAT_FORMAT_NONE;
                    int nPaneWidth = 0;
                    bool nSeparator = false;
                    // Exceptions from reading an info pane are not caught, so they end the call
                    // with the panes added so far left in the databar.
                    xtuiDataBarConfigurator.GetItemPaneConfig(i, ref strName, ref strField, ref value, ref fValue1, ref fValue2, ref nFormat, ref nPaneWidth, ref nSeparator);
                    // The comparison is case-sensitive. A field of exactly "mag" is named by
                    // PhysicalWidthItem and uses the Magnification format regardless of nFormat.
                    // Other fields keep their pane name and a converted format.
                    if (string.Compare(strField, "mag") == 0)
                    {
                            m_TiffEditableDataBar.AddItem(
                                xtuiDataBarConfigurator.PhysicalWidthItem,
                                strField,
                                value,
                                fValue1,
                                fValue2,
                                Rendario.Imaging.DisplayClient.DatabarLayer.ItemFormat.Magnification, nPaneWidth, nSeparator);
                    }
                    else
                    {
                        m_TiffEditableDataBar.AddItem(
                                strName,
                                strField,
                                value,
                                fValue1,
                                fValue2,
                                ImagingDatabarFormatTypeHelper.ConvertxTDatabarFormatToImagingDatabarFormat(nFormat), nPaneWidth, nSeparator);
                    }
                }
            }
        }

        public IDetectorManager DetectorManager
        {
            get
            {
                return detectorManager;
            }
        }

        public IImageDataSourceManager ImageDataSourceManager
        {
            get
            {
                return imageDataSourceManager;
            }
        }
        public IDataSourceCombinationCheck DataSourceCombinationCheck
        {
            get
            {
                return dataSourceCombinationCheck;
            }
        }

        /// <summary>
        /// Uses the beam's default data source unless the mix settings give a non-default quad
        /// index, in which case the source at that index is used. Quad activation and attaching the
        /// mix detector configuration only happen when MixSettings is non-null.
        /// </summary>
        public AdornedImage GrabImage(BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            IImageDataSource ids = imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType);
            if (grabSettings.MixSettings != null)
            {
                if (grabSettings.MixSettings.QuadIndex != MixQuadIndex.Default)
                {
                    ids = imageDataSourceManager.GetImageDataSource(imagingSourceType, (int)grabSettings.MixSettings.QuadIndex);
                }

                if (grabSettings.SetActiveBeamInQuad)
                {
                    ids.SetActiveInQuad();                    
                }

                detectorManagerObj.AttachDetectorConfiguration(imagingSourceType, grabSettings.MixSettings);
            }

            return ids.GrabImage(grabSettings);
        }

        public void GrabDiskImage(BeamType imagingSourceType, ImageGrabSettingsFile grabSettings)
        {
            imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).GrabDiskImage(grabSettings);
        }

        /// <summary>
        /// Binds the detector to the beam first, so the grab that follows runs with it.
        /// </summary>
        public AdornedImage GrabImage(BeamType imagingSourceType, ImageGrabSettings grabSettings, Detector detector)
        {
            detectorManager.SetDetector(imagingSourceType, detector);
            return GrabImage(imagingSourceType, grabSettings);
        }

        /// <summary>
        /// Returns one image per detector, keyed by detector type. Two detectors with the same
        /// DetType make the final Add throw ArgumentException. Two quad indexes that return the
        /// same data source object also throw ArgumentException, when the source is added to the
        /// map.
        /// </summary>
        public IDictionary<DetectorType, AdornedImage> GrabImage(BeamType imagingSourceType, ImageGrabSettings grabSettings, IList<Detector> detectors)
        {
            // Only 1 to 4 detectors pass; in the non-shadow case each one gets its own quad index
            // in the loop below.
            if (detectors.Count > 4)
            {
                throw new ArgumentOutOfRangeException("detectors", "Cannot provide more then 4 detectors.");
            }

            if (detectors.Count == 0)
            {
                throw new ArgumentOutOfRangeException("detectors", "No detectors provided.");
            }
            if (ImageAcquisitionBase.IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }
            // Applied before any detector or data source is set up; it acts only for the electron
            // beam.
            ApplyMagCalCorrectionValues(imagingSourceType);

            // Shadow as MixedQuad: note the special behaviour for shadow.
            bool isShadowAsMQ = (detectors.Any(o => o.DetType == DetectorType.Shadow)) && grabSettings.MixSettings != null;
            // With a Shadow detector and non-null MixSettings, every other detector in the list is
            // ignored, and only the source at the mix quad index is grabbed and keyed as Shadow.
            // Without MixSettings, a Shadow detector goes through the per-quad loop like any
            // other.
            Dictionary<IImageDataSource, DetectorType> dataSourcesAndDetectorTypes = new Dictionary<IImageDataSource, DetectorType>();


            // In this branch a single data source is added to the map, keyed to the shadow
            // detector type.
            if (isShadowAsMQ)
            {
                // Uses a single image data source at the quad index of the mix settings,
                // and attaches the detector configuration of the mix settings.
                IImageDataSource ids = imageDataSourceManager.GetImageDataSource(imagingSourceType, (int)grabSettings.MixSettings.QuadIndex);
                dataSourcesAndDetectorTypes.Add(ids, DetectorType.Shadow);
                if (grabSettings.SetActiveBeamInQuad)
                {
                    ids.SetActiveInQuad();
                }

                detectorManagerObj.AttachDetectorConfiguration(imagingSourceType, grabSettings.MixSettings);
            }
            else
            {
                // Detectors go to quad indexes in list order, starting at 1. For a list [A, B, C],
                // A is set on quad 1, B on 2 and C on 3, and the data source fetched for each
                // index is keyed to that detector's type.
                for (int i = 1; i <= detectors.Count; i++)
                {
                    Detector detector = detectors[i - 1];

                    detectorManager.SetDetector(imagingSourceType, detector, i);
                    IImageDataSource ids = imageDataSourceManager.GetImageDataSource(imagingSourceType, i);
                    dataSourcesAndDetectorTypes.Add(ids, detector.DetType);
                    if (grabSettings.SetActiveBeamInQuad)
                    {
                        ids.SetActiveInQuad();
                    }
                }
            }

            // Runs after all detectors are set and quads activated, so the check sees the final
            // setup. An unusable combination throws before any frame is grabbed.
            EnsureDataSourceCombinationIsUsable(dataSourcesAndDetectorTypes.Keys);

            IDictionary<IImageDataSource, AdornedImage> imagesPerSource;
            // The DCI path needs more than one frame and the OffScanChamber strategy. One frame
            // with OffScanChamber, or any other strategy, takes the plain multi-frame path.
            if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.OffScanChamber)
            {
                imagesPerSource = GrabMultipleImagesDci(dataSourcesAndDetectorTypes.Keys, grabSettings);
            }
            else
            {
                imagesPerSource = GrabMultipleImagesInternal(dataSourcesAndDetectorTypes.Keys, grabSettings);
            }

            var imagesPerDetectorType = new Dictionary<DetectorType, AdornedImage>();
            // Translates source keys back to detector types through the map built above, so the
            // caller never sees data source objects.
            foreach (var item in imagesPerSource)
            {
                imagesPerDetectorType.Add(dataSourcesAndDetectorTypes[item.Key], item.Value);
            }
            return imagesPerDetectorType;

        }

        /// <summary>
        /// Applies the MagCal single point corrections for the electron beam.
        /// </summary>
        internal void ApplyMagCalCorrectionValues(BeamType beamType)
        {
            // Only use this EMO feature on the electron beam 
            if (beamType == BeamType.Electron)
            {
                var microscopeData = Microscope.GetMicroscopeInterface() as Alignments.IMicroscopeAlignments;
                microscopeData.Alignments.ElectronOpticsAlignment.MagCalSinglePointCorrections.ApplyMagCalCorrections();
            }
        }



        /// <summary>
        /// Returns one image per given data source, keyed by those source objects. Validation
        /// matches the detector overload (1 to 4 sources, no BigSnapshot), but no detectors are set
        /// here and the MagCal beam comes from the first source only.
        /// </summary>
        public IDictionary<IImageDataSource, AdornedImage> GrabImage(ImageGrabSettings grabSettings, IList<IImageDataSource> dataSources)
        {
            if (dataSources.Count > 4)
            {
                throw new ArgumentOutOfRangeException("dataSources", "Cannot provide more then 4 data sources.");
            }

            if (dataSources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("dataSources", "No data sources provided.");
            }
            if (ImageAcquisitionBase.IsBigSnapshot(grabSettings))
            {
                throw new ArgumentException("BigSnapshot is not supported for multi-image acquisitions.", "grabSettings");
            }
            ApplyMagCalCorrectionValues(dataSources[0].GetImagingSourceType());

            IDictionary<IImageDataSource, AdornedImage> imagesPerSource;

            // All sources are activated in their quad before the combination check, as in the
            // detector overload.
            foreach (IImageDataSource dSource in dataSources)
            {
                if (grabSettings.SetActiveBeamInQuad)
                {
                    dSource.SetActiveInQuad();
                }
            }

            EnsureDataSourceCombinationIsUsable(dataSources);

            // A non-empty ReducedAreaRegion takes precedence over the DCI choice, whatever the
            // frame count or strategy. The first source's acquisition must be an
            // ImageAcquisitionAdornedImage, or the cast throws InvalidCastException before any
            // grab starts.
            if (!grabSettings.ReducedAreaRegion.IsEmpty)
            {
                ((ImageAcquisitionAdornedImage)dataSources[0].AdornedImageAcquisition).ApplyMagCalCorrectionValues();
                imagesPerSource = multipleFrameDCFIReducedAreaAction.Start(dataSources, grabSettings);
            }
            else if (grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.OffScanChamber)
            {
                imagesPerSource = GrabMultipleImagesDci(dataSources, grabSettings);
            }
            else
            {
                imagesPerSource = GrabMultipleImagesInternal(dataSources, grabSettings);
            }

            return imagesPerSource;
        }

        private void EnsureDataSourceCombinationIsUsable(IEnumerable<IImageDataSource> dataSources)
        {
            // When the check is not available the grab goes ahead unchecked. Otherwise a
            // combination that cannot grab a single frame throws
            // BadMultiDetectorCombinationException.
            if (DataSourceCombinationCheck.IsAvailable && !DataSourceCombinationCheck.CanGrabSingleFrame(dataSources))
            {
                throw new BadMultiDetectorCombinationException();
            }
        }

        #region IImaging Members

        /// <summary>
        /// Explicit interface member returning the same manager as the public property.
        /// </summary>
        IImageDataSourceManager IImaging.ImageDataSourceManager
        {
            get { return ImageDataSourceManager; }
        }

        #endregion

        #region Multiple image acquisition

        /// <summary>
        /// Grabs all NumberOfFrames in one Execute across every source. It then reads each source's
        /// finished image with no validation and a fixed Time(30.0) argument, keyed by source.
        /// </summary>
        private IDictionary<IImageDataSource, AdornedImage> GrabMultipleImagesInternal(ICollection<IImageDataSource> dataSources, ImageGrabSettings grabSettings)
        {

            multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, grabSettings.NumberOfFrames, grabSettings.LineIntegration, grabSettings.ScanInterlacing);

            Dictionary<IImageDataSource, AdornedImage> adornedImages = new Dictionary<IImageDataSource, AdornedImage>();

            foreach (IImageDataSource ids in dataSources)
            {
                
                adornedImages.Add(ids, ids.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.eNone, 0, new Time(30.0),
                grabSettings.ColorDepth)));
            }
            return adornedImages;
        }

        /// <summary>
        /// Builds drift-corrected integrated images from one shared single-frame grab plus
        /// NumberOfFrames - 1 further single-frame grabs, each read back from every source. For
        /// NumberOfFrames = 4, Execute runs 4 times and each source gathers 4 frames.
        /// EnableDCFIWithCVL chooses between CVL frame integration and IDriftCorrectedImaging
        /// workers from cvi.FeatureAlignment.
        /// </summary>
        private IDictionary<IImageDataSource, AdornedImage> GrabMultipleImagesDci(ICollection<IImageDataSource> dataSources, ImageGrabSettings grabSettings)
        {
            Dictionary<IImageDataSource, AdornedImage> retVal = new Dictionary<IImageDataSource, AdornedImage>();
            // Supplies the histogram stretch and bit recode for both branches, and the
            // drift-correction workers for the non-CVL branch.
            IRawImageProcessing cvi = Rendario.ImageProcessing.ImgProc.GetIRawImageProcessing();

            // The first grab is a single frame whatever NumberOfFrames is; the loops below grab
            // the rest, one frame per Execute.
            multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);
            
            SalLogger.Log($"EnableDCFIWithCVL = [{Configuration.EnableDCFIWithCVL}]");

            SalLogger.Log("Note multithreading is not implemented here");

            if (Configuration.EnableDCFIWithCVL)
            {
                Dictionary<IImageDataSource, List<IAdornedBitmapSource>> sourceframes = new Dictionary<IImageDataSource, List<IAdornedBitmapSource>>();

                int xShiftRef = 0;
                int yShiftRef = 0;
                // The integration region covers the whole scan resolution from the origin; for
                // example, a 1024 x 884 scan gives Rectangle(0, 0, 1024, 884).
                Rectangle region = new Rectangle(xShiftRef, yShiftRef, grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);

                Dictionary<IImageDataSource, AdornedBitmapSource> output = new Dictionary<IImageDataSource, AdornedBitmapSource>();
                Dictionary<IImageDataSource, Memento> contexts = new Dictionary<IImageDataSource, Memento>();
                // The first frame is read as a full AdornedImage so its metadata and context can
                // be reused for the final image. Later frames are read only as raw images.
                foreach (IImageDataSource dataSource in dataSources)
                {
                    AdornedImage adornedImage = dataSource.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.eNone, 0, new Time(30.0),
                        grabSettings.ColorDepth));
                    AdornedBitmapSource adornedBitmapSource = adornedImage.Image.ToAdornedBitmapSource();
                    adornedBitmapSource.Metadata = adornedImage.Metadata;

                    output.Add(dataSource, adornedBitmapSource);
                    contexts.Add(dataSource, adornedImage.Context);

                    // The frame lists start with the first frame, so it is integrated with the
                    // others.
                    sourceframes.Add(dataSource, new List<IAdornedBitmapSource> { adornedBitmapSource });
                }

                for (int frame = 1; frame < grabSettings.NumberOfFrames; frame++)
                {
                    multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);
                   
                    // Each later raw frame is converted to a bitmap source and its RawImage
                    // disposed right after, so only the converted copy is kept.
                    foreach (IImageDataSource dataSource in output.Keys)
                    {
                        RawImage rawImage = dataSource.AdornedImageAcquisition.GetRawImage(new ImageGetSettings(GetImageValidation.eNone, 0, new Time(30.0),
                            grabSettings.ColorDepth));
                        sourceframes[dataSource].Add(rawImage.ToAdornedBitmapSource());
                        rawImage.Dispose();
                    }

                }

                foreach (IImageDataSource dataSource in dataSources)
                {
                    List<IAdornedBitmapSource> frameSeries = sourceframes[dataSource];
                    int n = frameSeries.Count();
                    // The series always holds the first frame, so First() has an element to
                    // return.
                    IAdornedBitmapSource result = frameSeries.First();
                    // Folds the series pairwise, passing the frame index. With 4 frames the calls
                    // use indexes 1, 2 and 3, each merging the running result with the next frame.
                    for (int frame = 1; frame < n; frame++)
                    {
                        IAdornedBitmapSource nextFrame = frameSeries.ElementAt(frame);
                        result = CVL.Operators.DriftCorrectedFrameIntegrationRealTime(result, nextFrame, region, frame);
                    }

                    RawImage rawImage = result.ToRawImage();
                    if (grabSettings.StretchHistogram)
                    {
                        rawImage = cvi.ContrastBrightness.StretchHistogram(rawImage, grabSettings.DriftCorrectionSettings.BottomTailFraction, grabSettings.DriftCorrectionSettings.TopTailFraction, grabSettings.DriftCorrectionSettings.BottomGrayLevel, grabSettings.DriftCorrectionSettings.TopGrayLevel);
                    }
                    // Recodes to the requested bit depth as monochrome, and only when the
                    // integrated or stretched image has a different depth.
                    if (rawImage.Descriptor.Bits != grabSettings.ColorDepth)
                    {
                        rawImage = cvi.Conversions.Recode(rawImage, Reformat_Layout.eReformat_Bits, grabSettings.ColorDepth, RawImageEncoding.eMonochrome);
                    }
                    // The metadata is marked as drift-corrected with the requested frame count.
                    if (grabSettings.DciStrategy != DciStrategy.None)
                    {
                        // Both callers in this class reach this method only with OffScanChamber,
                        // so for them the marking is applied. The metadata changed is the object
                        // taken from the first frame.
                        output[dataSource].Metadata.BinaryResult.FilterType = Common.Metadata.FilterTypeValues.DriftCorrectedFrameIntegration;
                        output[dataSource].Metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                    }

                    // The result pairs the integrated pixels with the first frame's context and
                    // metadata.
                    AdornedImage adornedImage = new AdornedImage(rawImage, contexts[dataSource],
                        output[dataSource].Metadata, output[dataSource].ContextAsString) { IsValidRendarioImage = true };
                    retVal.Add(dataSource, adornedImage);
                }
                
            }
            else
            {
                // Each source gets its own drift-correction worker seeded with its first image.
                // The first AdornedImage is kept for its metadata and context.
                Dictionary<IImageDataSource, IDriftCorrectedImaging> workers = new Dictionary<IImageDataSource, IDriftCorrectedImaging>();
                Dictionary<IImageDataSource, AdornedImage> firstAdornedImages = new Dictionary<IImageDataSource, AdornedImage>();
                foreach (IImageDataSource dataSource in dataSources)
                {
                    AdornedImage adornedImage = dataSource.AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.eNone, 0, new Time(30.0),
                        grabSettings.ColorDepth));
                    workers.Add(dataSource, cvi.FeatureAlignment.GetDriftCorrectedImaging(adornedImage.Image));
                    firstAdornedImages.Add(dataSource, adornedImage);
                }

                for (int frame = 1; frame < grabSettings.NumberOfFrames; frame++)
                {
                    multipleFrameAction.Execute(dataSources, grabSettings.ScanResolution, grabSettings.ColorDepth, (double)grabSettings.DwellTime, 1, grabSettings.LineIntegration, grabSettings.ScanInterlacing);

                    foreach (IImageDataSource dataSource in workers.Keys)
                    {
                        RawImage rawImage = dataSource.AdornedImageAcquisition.GetRawImage(new ImageGetSettings(GetImageValidation.eNone, 0, new Time(30.0),grabSettings.ColorDepth));
                        // The worker receives each raw frame, which is disposed as soon as
                        // AddImage returns.
                        workers[dataSource].AddImage(rawImage);
                        rawImage.Dispose();
                    }
                }

                foreach (IImageDataSource dataSource in dataSources)
                {
                    // DCImage holds the worker's drift-corrected result after all frames have been
                    // added.
                    RawImage rawImage = workers[dataSource].DCImage;
                    if (grabSettings.StretchHistogram)
                    {
                        rawImage = cvi.ContrastBrightness.StretchHistogram(rawImage, grabSettings.DriftCorrectionSettings.BottomTailFraction, grabSettings.DriftCorrectionSettings.TopTailFraction, grabSettings.DriftCorrectionSettings.BottomGrayLevel, grabSettings.DriftCorrectionSettings.TopGrayLevel);
                    }

                    if (rawImage.Descriptor.Bits != grabSettings.ColorDepth)
                    {
                        rawImage = cvi.Conversions.Recode(rawImage, Reformat_Layout.eReformat_Bits, grabSettings.ColorDepth, RawImageEncoding.eMonochrome);
                    }

                    if (grabSettings.DciStrategy != DciStrategy.None)
                    {
                        firstAdornedImages[dataSource].Metadata.BinaryResult.FilterType = Common.Metadata.FilterTypeValues.DriftCorrectedFrameIntegration;
                        firstAdornedImages[dataSource].Metadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                    }

                    AdornedImage adornedImage = new AdornedImage(rawImage, firstAdornedImages[dataSource].Context,
                        firstAdornedImages[dataSource].Metadata,
                        firstAdornedImages[dataSource].ContextAsString) { IsValidRendarioImage = true };
                    retVal.Add(dataSource, adornedImage);
                }
            }
            return retVal;
        }

        #endregion

        #region IImaging Members

        /// <summary>
        /// Single grab from the beam's default data source, returned as an adorned bitmap source.
        /// Unlike GrabImage, mix settings and quad selection are not applied.
        /// </summary>
        public IAdornedBitmapSource GrabAdornedBitmapSource(BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {
            return imageDataSourceManager.GetDefaultImageDataSource(imagingSourceType).AdornedBitmapSourceAcquisition.AcquireImage(grabSettings);
        }

        public global::Common.Imaging.IAdornedImageStream GrabAdornedImageStream(BeamType imagingSourceType, ImageGrabSettings grabSettings)
        {

            // Same grab as GrabAdornedBitmapSource, converted to an image stream.
            return GrabAdornedBitmapSource(imagingSourceType, grabSettings).ToAdornedImageStream();
        }
        #endregion

        public bool IsPiaMixingAvailable
        {
            get
            {

                // On every read, loads Rendario.XT.Instrument.gen.dll from the executing
                // assembly's directory and reports true when any of its types is named
                // IDetectorConfiguration. A missing file makes LoadFrom throw, and GetTypes throws
                // ReflectionTypeLoadException when some types cannot load.
                var path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var assemblyFile = System.IO.Path.Combine(path, "Rendario.XT.Instrument.gen.dll");
                var assembly = System.Reflection.Assembly.LoadFrom(assemblyFile);
                return assembly.GetTypes().Any(o => o.Name == "IDetectorConfiguration");
            }
        }

        /// <summary>
        /// In the case of Nano Blanker Mode operation, since we resend the entire fastacquire test each time, we now use a new
        /// lighter weight interface, that avoids unneeded reconfiguration of the image acquisition.
        /// </summary>
        public IFastAcquireImage FastAcquireImage
        {
            get { return fastAcquireImage; }
        }

    }
}
