/*
 * Acquires images from a microscope imaging data source in three forms: raw images wrapped with
 * metadata, bitmaps, and images written to disk by a big-grab action. Each Acquire*Base path
 * checks the beam, forces a supported scan mode, optionally calls SetActiveInQuad, applies
 * electron-beam magnification calibration, and then runs either a big-snapshot grab or a normal
 * grab; a normal grab can branch into drift-corrected frame integration. Big grabs swap in
 * temporary scan settings on the internal data source, can lock the session, restore the saved
 * settings afterwards, and for bitmap and raw results bake a non-default LUT into the pixels.
 * After a grab, the image source's current memento is turned into quantified metadata through
 * GetCurrentMemento. For AdornedImage results, the returned scan parameters are then compared with
 * the requested ones. The beam, the grab action and the big grab action are set once in the
 * constructors and shared by every later call.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using Rendario.Common;
using Rendario.Common.Imaging.Interfaces;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;
using Rendario.Imaging.IO;
using Rendario.ImageProcessing;
using Rendario.ImageProcessing.Interface.Raw;
using Rendario.ImageProcessing.Interface.Raw.Enums;
using Rendario.ImageProcessing.Interface.Raw.Types.ContrastBrightness;
using Rendario.XT.Gui.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using OpenCvSharp;
using OpenCvSharp.WpfExtensions;
using ComputerVisionLibrary;
using Microsoft.Win32;
using BeamType = Rendario.Common.Metadata.BeamType;
using IBeam = Rendario.Applications.SAL.Beams.IBeam;
using Memento = Rendario.Imaging.Memento;
using IElectronBeam = Rendario.Applications.SAL.Beams.IElectronBeam;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Holds the per-source handles that every grab uses. The internal data source owns scan
    /// settings and acquisition start and stop. The object-model data source returns images,
    /// mementos and the LUT. Two grab actions drive normal and big-snapshot acquisitions. Derived
    /// classes call the protected *Base methods, and the public Grab* and GetCurrentImageContext*
    /// members can also be called directly.
    /// </summary>
    internal class ImageAcquisitionBase
    {
        /// <summary>
        /// Appended after a dot to the image-source object name to form the object-model name given
        /// to both grab actions; for a source named Src the result is Src.GrabFrame.
        /// </summary>
        protected const string grabFrameObjectModelName = "GrabFrame";
        /// <summary>
        /// Owner of the scan settings, which are read, cloned, changed and re-applied around big
        /// grabs and drift correction; it also starts and stops acquisition and supplies the data
        /// source index and imaging source type.
        /// </summary>
        protected readonly ImageDataSourceBase internalDataSource;
        /// <summary>
        /// Null when the object was built with the constructor that takes no beam;
        /// ThrowExceptionIfBeamIsNull turns that into NotSupportedException at the start of each
        /// Acquire*Base method.
        /// </summary>
        protected readonly IBeam beam;
        protected const int maxImageSizeServer = 4096;
        /// <summary>
        /// Source of the pixel data (GetImage, GetImageCopy), of the live memento used for
        /// metadata, and of the LUT applied after big bitmap and raw grabs.
        /// </summary>
        protected readonly OMObjectIImageDataSource objectModelImageDataSource;
        /// <summary>
        /// Starts normal, non-big grabs; only the constructor that takes a beam creates it, so it
        /// stays null for instances built with the other constructor.
        /// </summary>
        protected readonly GrabAction grabAction;
        /// <summary>
        /// Created in the beamless constructor, which the beam constructor chains to, so every
        /// instance has one; it is also handed to MementoHelper through GetCurrentMemento.
        /// </summary>
        internal BigGrabAction BigGrabAction { get; private set; }
        /// <summary>
        /// Read only to choose between the two drift-corrected frame integration routines in
        /// DoDriftCorrection.
        /// </summary>
        private readonly ISALConfiguration configuration;

        /// <summary>
        /// Chains to the beamless constructor first, so configuration and BigGrabAction are set
        /// there; the body then stores the beam and builds the normal GrabAction with the same
        /// object-model name.
        /// </summary>
        public ImageAcquisitionBase(
            ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource,
            IBeam beam, OMObjectIImageDataSource objectModelImageDataSource,
            string imageSourceObjectModelObjectName,
            ISALConfiguration configuration)
            : this(sessionInfo, internalDataSource, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        {
            // Readonly fields may be reassigned inside a constructor; these two lines store the
            // same arguments the chained constructor already stored.
            this.internalDataSource = internalDataSource;
            this.beam = beam;
            this.objectModelImageDataSource = objectModelImageDataSource;
            var grabFrameObjectName = string.Format("{0}.{1}", imageSourceObjectModelObjectName, grabFrameObjectModelName);
            grabAction = new GrabAction(internalDataSource, sessionInfo, grabFrameObjectName);
        }

        /// <summary>
        /// Leaves beam and grabAction null, so each Acquire*Base method on an instance built this
        /// way stops at ThrowExceptionIfBeamIsNull.
        /// </summary>
        public ImageAcquisitionBase(
            ISessionInformation sessionInfo,
            ImageDataSourceBase internalDataSource,
            OMObjectIImageDataSource objectModelImageDataSource, string imageSourceObjectModelObjectName,
            ISALConfiguration configuration)
        {
            this.configuration = configuration;
            this.internalDataSource = internalDataSource;
            this.objectModelImageDataSource = objectModelImageDataSource;
            var grabFrameObjectName = string.Format("{0}.{1}", imageSourceObjectModelObjectName, grabFrameObjectModelName);
            // The big grab action also receives the data source index, the same index the GrabBig*
            // methods compare against 8 before grabbing.
            BigGrabAction = new BigGrabAction(internalDataSource, internalDataSource.DataSourceIndex,
                sessionInfo, grabFrameObjectName, configuration);
        }

        /// <summary>
        /// Reads the image source's current memento with no reduced area and returns it as a
        /// Memento, discarding the string form. SAL exceptions pass through unchanged; any other
        /// failure is logged and rethrown as SALImagingException with the original as the inner
        /// exception.
        /// </summary>
        public Memento GetCurrentImageContext()
        {
            try
            {
                string dummy;
                var memento = new Memento();
                GetCurrentMemento(out dummy, out memento, Rectangle.Empty);
                return memento;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception exc)
            {
                var salException = new SALImagingException(
                    "Error in getting memento. The following error occurred:" +
                    exc.Message, exc);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <summary>
        /// Performs the same memento read as GetCurrentImageContext but returns the string form
        /// produced by MementoHelper; the Memento and the quantified metadata are dropped.
        /// </summary>
        public string GetCurrentImageContextAsIni()
        {
            try
            {
                string mementoString;
                var memento = new Memento();
                GetCurrentMemento(out mementoString, out memento, Rectangle.Empty);
                return mementoString;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception exc)
            {
                var salException = new SALImagingException(
                    "Error in ConvertMementoToImageString. The following error occurred:" +
                    exc.Message, exc);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        /// <summary>
        /// Returns the quantified metadata from the same memento read. Unlike its two siblings it
        /// has no catch, so failures reach the caller unwrapped and are not logged here.
        /// </summary>
        public IMetadataQuantified GetCurrentImageContextAsMetadata()
        {
            string mementaAsString;
            Memento memento = null;
            return GetCurrentMemento(out mementaAsString, out memento, Rectangle.Empty);
        }

        /// <summary>
        /// Grabs an image from the microscope.
        /// </summary>
        /// <returns>RendarioAdnornedBitmapSource</returns>
        protected virtual IAdornedBitmapSource AcquireAdornedBitmapBase(ImageGrabSettings grabSettings, out IMetadataQuantified metaData)
        {
            // This path always uses the big-snapshot grab, whatever the resolution;
            // GrabBigAdornedBitmapSource still validates beam type, line integration and colour
            // depth, and it rejects data-source indices above 8.
            ThrowExceptionIfBeamIsNull();

            // The full scan frame is the region passed to the memento read below, so the metadata
            // is built for the whole image rather than a reduced area.
            var roiRectangle = new Rectangle(0, 0,
                grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);

            // Setup scan engine and raster
            ForceCorrectScanMode();

            if (grabSettings.SetActiveBeamInQuad)
            {
                internalDataSource.SetActiveInQuad();
            }

            // Apply magCal correction values
            ApplyMagCalCorrectionValues();

            // The memento is read only after the grab returns. Its string form is attached to the
            // bitmap as ContextAsString, and the quantified form goes back through metaData.
            var image = GrabBigAdornedBitmapSource(grabSettings);

            string mementoString = string.Empty;
            Memento memento = null;
            metaData = GetCurrentMemento(out mementoString, out memento, roiRectangle, grabSettings);
            image.ContextAsString = mementoString;
            return image;
        }

        /// <summary>
        /// Only electron beams get the single-point magnification corrections; for ion beams, or
        /// any other beam type, nothing happens. Each Acquire*Base method calls this, and the
        /// ...WithMagCal getters call it again, so corrections can be applied more than once during
        /// one acquisition.
        /// </summary>
        internal void ApplyMagCalCorrectionValues()
        {
            if (beam is IElectronBeam)
            {
                var alignmentInterface = Microscope.GetMicroscopeInterface() as IMicroscopeAlignments;
                alignmentInterface.Alignments.ElectronOpticsAlignment.MagCalSinglePointCorrections.ApplyMagCalCorrections();
            }
        }

        /// <summary>
        /// Same preparation as the other Acquire*Base methods, then it hands off to
        /// GrabBigDiskImage, where BigGrabAction handles the output instead of pixels being
        /// returned; nothing is returned here.
        /// </summary>
        protected virtual void AcquireDiskImageBase(ImageGrabSettingsFile grabSettings)
        {
            ThrowExceptionIfBeamIsNull();

            // Setup scan engine and raster
            ForceCorrectScanMode();
            if (grabSettings.SetActiveBeamInQuad)
            {
                internalDataSource.SetActiveInQuad();
            }

            // Apply magCal correction values
            ApplyMagCalCorrectionValues();

            GrabBigDiskImage(grabSettings);
        }

        /// <summary>
        /// Grabs an image from the microscope.
        /// </summary>
        /// <returns>AdornedImage</returns>
        protected virtual AdornedImage AcquireImageBase(ImageGrabSettings grabSettings)
        {
            ThrowExceptionIfBeamIsNull();

            // Setup scan engine and raster
            ForceCorrectScanMode();
            if (grabSettings.SetActiveBeamInQuad)
            {
                internalDataSource.SetActiveInQuad();
            }


            // Apply magCal correction values
            ApplyMagCalCorrectionValues();

            // Starts as the full frame. GrabNormalImage can replace it through ref with the pixel
            // rectangle that drift correction imaged, and the final value is the region the
            // metadata is built for.
            var region = new Rectangle(0, 0,
                grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);

            RawImage pImage;

            // IsBigSnapshot treats every square resolution as big: 1024x1024 goes to GrabBigImage,
            // while 1536x1024 goes to GrabNormalImage.
            if (IsBigSnapshot(grabSettings))
            {
                pImage = GrabBigImage(grabSettings);
            }
            else
            {
                pImage = GrabNormalImage(grabSettings, ref region);
            }

            IMetadataQuantified metadata;
            string memento;
            Memento originalMemento;
            // The metadata, the original Memento and the memento string all come from a single
            // read, tied to the region chosen above.
            metadata = GetCurrentMemento(out memento, out originalMemento, region, grabSettings);
            var image = new AdornedImage(pImage, originalMemento, metadata, memento)
            {
                IsValidRendarioImage = true
            };
            // Runs after the AdornedImage is built, so a mismatch between the requested and
            // returned dwell time, line integration, interlacing, frame count or size throws
            // ParameterMismatchException instead of returning the image.
            CheckForMatchingImagingParameters(grabSettings, image);
            return image;
        }

        /// <summary>
        /// Chooses among three grab routes. With scanning available, multi-frame default-strategy
        /// grabs or any reduced-area grab go through DoDriftCorrection; otherwise the GrabAction
        /// starts with the current raster and one image is fetched without reapplying calibration.
        /// Without scanning, the GrabAction starts with no raster and the fetch applies
        /// calibration.
        /// </summary>
        private RawImage GrabNormalImage(ImageGrabSettings grabSettings, ref Rectangle reducedAreaRectangle)
        {
            RawImage pImage;
            if (beam.Scanning.IsAvailable)
            {
                // Throws before anything is grabbed if scanning is missing, the resolution is
                // unsupported, or normal validation reports errors, such as a square resolution.
                ThrowIfNormalGrabConditionsInvalid(grabSettings);

                // Example: 4 frames with DciStrategy.Default, or any non-empty ReducedAreaRegion,
                // takes the drift-correction route; 4 frames with another strategy and no reduced
                // area uses the plain grab below.
                if ((grabSettings.NumberOfFrames > 1 && grabSettings.DciStrategy == DciStrategy.Default) ||
                    grabSettings.ReducedAreaRegion != System.Windows.Rect.Empty)
                {
                    // DoDriftCorrection returns the pixel rectangle it imaged, either the reduced
                    // area or the full frame, and that rectangle replaces the caller's region.
                    var (rawImage, newReducedAreaRectangle) = DoDriftCorrection(grabSettings);
                    pImage = rawImage;
                    reducedAreaRectangle = newReducedAreaRectangle;
                }
                else
                {
                    // May be null when reading the raster fails; the grab action is still started
                    // with that null value.
                    var rasterDef = GetScanRasterDefinition();

                    grabAction.Start(grabSettings, rasterDef);
                    // Uses frame count 0, a Time(30.0) timeout and the requested colour depth as
                    // Bits, so GetRawImageWithoutContext recodes when depths differ. Calibration
                    // is off because AcquireImageBase already applied it just before.
                    var image = GetRawImageWithoutContext(
                        new ImageGetSettings(GetImageValidation.Acquisition, 0, new Time(30.0), grabSettings.ColorDepth), magCalCorrectionOn: false);
                    // Histogram stretching takes its tail fractions and grey-level bounds from
                    // DriftCorrectionSettings, even on this route where no drift correction
                    // happens.
                    if (grabSettings.StretchHistogram)
                    {
                        var proc = ImgProc.GetIRawImageProcessing();
                        var m = grabSettings.DriftCorrectionSettings;
                        pImage =
                            proc.ContrastBrightness.StretchHistogram(image, m.BottomTailFraction, m.TopTailFraction,
                                m.BottomGrayLevel, m.TopGrayLevel);
                    }
                    else
                    {
                        pImage = image;
                    }
                }
            }
            else
            {
                // Non-scanning sources get no raster definition and no colour-depth argument, and
                // calibration is applied once more during the fetch.
                grabAction.Start(grabSettings, null);
                pImage = GetRawImageWithoutContext(
                        new ImageGetSettings(GetImageValidation.Acquisition, 0, new Time(30.0)), magCalCorrectionOn: true);
            }

            return pImage;
        }

        /// <summary>
        /// Returns null instead of throwing when the raster definition can't be read; the failure
        /// is logged as a SALImagingException and the grab continues.
        /// </summary>
        private ScanRasterDefinition? GetScanRasterDefinition()
        {
            ScanRasterDefinition? rasterDef = null;
            try
            {
                rasterDef = beam.Scanning.RasterDefinition;
            }
            catch (Exception exception)
            {
                SalLogger.LogException(new SALImagingException(
                    "Cannot get raster definition. The following error occurred:" +
                    exception.Message, exception), "");
            }
            return rasterDef;
        }

        /// <summary>
        /// Leaves TV, slow and colour-slow modes alone and switches any other mode to TV mode; when
        /// scanning or the scan mode is unavailable, nothing changes. It runs before every
        /// Acquire*Base grab and again inside each GrabBig* preparation.
        /// </summary>
        protected void ForceCorrectScanMode()
        {
            IBeamScanning scanning = beam.Scanning;
            if (scanning.IsAvailable && scanning.ScanMode.IsAvailable)
            {
                // the required SW support for images in all scan modes isn't available, so we must force into a supported scan mode
                ScanMode scanMode = scanning.ScanMode.Mode;
                if (!(scanMode == ScanMode.TVMode ||
                      scanMode == ScanMode.SlowMode ||
                      scanMode == ScanMode.ColorSlowMode))
                {
                    scanning.ScanMode.Mode = ScanMode.TVMode;
                }
            }
        }

        /// <summary>
        /// Fetches a raw image, optionally after applying calibration, then recodes it to the
        /// requested bit depth. Bits null or -1 keeps the native depth: a 16-bit image with Bits 8
        /// is recoded to 8-bit integer, while a 16-bit image with Bits 16 is returned unchanged.
        /// </summary>
        protected virtual RawImage GetRawImageWithoutContext(ImageGetSettings imageSettings, bool magCalCorrectionOn = true)
        {
            RawImage pImage;
            try
            {
                pImage = magCalCorrectionOn 
                    ? GetRawImageWithMagCal(imageSettings) 
                    : GetRawImage(imageSettings);

                if (imageSettings.Bits != null && imageSettings.Bits != -1 &&
                    pImage.Descriptor.Bits != imageSettings.Bits)
                {
                    var proc = ImgProc.GetIRawImageProcessing().Conversions;
                    pImage = proc.Recode(pImage, Reformat_Layout.NoChange, (int)imageSettings.Bits, RawImageEncoding.Integer);
                }
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception exc)
            {
                // Any non-SAL failure, including one from recoding, is logged and wrapped so
                // callers see a single exception type; SAL exceptions were rethrown untouched just
                // above.
                var salException = new SALImagingException(
                        "Cannot get image. The following error occurred:" +
                        exc.Message, exc);
                SalLogger.LogException(salException, "");
                throw salException;
            }
            return pImage;
        }

        /// <summary>
        /// AdornedImage counterpart of GetRawImageWithoutContext. The metadata and memento are
        /// captured inside GetImage before any recoding, and only the pixel data is replaced. There
        /// is no catch, so errors reach the caller unwrapped.
        /// </summary>
        protected virtual AdornedImage GetImageWithoutContext(ImageGetSettings imageSettings, bool magCalCorrectionOn = true)
        {
            var adImage = magCalCorrectionOn
                    ? GetImageWithMagCal(imageSettings)
                    : GetImage(imageSettings);

            if (imageSettings.Bits != null && imageSettings.Bits != -1 &&
                adImage.Image.Descriptor.Bits != imageSettings.Bits)
            {
                var proc = ImgProc.GetIRawImageProcessing().Conversions;
                adImage.Image = proc.Recode(adImage.Image, Reformat_Layout.NoChange, 
                    (int)imageSettings.Bits, RawImageEncoding.Integer);
            }

            return adImage;
        }

        /// <summary>
        /// An empty ReducedArea selects the full-frame overload; otherwise the rectangle is passed
        /// along as an extra argument. The Time timeout is converted to double for the object-model
        /// call.
        /// </summary>
        private RawImage GetRawImage(ImageGetSettings imageSettings)
        {
            RawImage rendarioRawImage;
            if (imageSettings.ReducedArea.IsEmpty)
            {
                rendarioRawImage = objectModelImageDataSource.GetImage(
                    imageSettings.Validation, imageSettings.Framecount, (double)imageSettings.Timeout);
            }
            else
            {
                rendarioRawImage = objectModelImageDataSource.GetImage(
                    imageSettings.Validation, imageSettings.Framecount, (double)imageSettings.Timeout,
                        imageSettings.ReducedArea);
            }
            return rendarioRawImage;
        }



        /// <summary>
        /// Reads the memento right after the fetch, using the settings' ReducedArea and no grab
        /// settings, so the metadata is built for the same area that was requested for the pixels.
        /// </summary>
        private AdornedImage GetImage(ImageGetSettings imageSettings)
        {
            // Grab image
            var rawImage = GetRawImage(imageSettings);
            // Gets memento
            string memento = string.Empty;
            Memento originalMemento = null;
            var metadata = GetCurrentMemento(out memento, out originalMemento, imageSettings.ReducedArea, null, rawImage);
            return new AdornedImage(rawImage, originalMemento, metadata, memento) { IsValidRendarioImage = true };
        }

        /// <summary>
        /// Applies electron-beam calibration before fetching; the fetch itself is the same as
        /// GetRawImage.
        /// </summary>
        private RawImage GetRawImageWithMagCal(ImageGetSettings imageSettings)
        {
            // Apply MagCal correction values
            ApplyMagCalCorrectionValues();
            return GetRawImage(imageSettings);
        }

        /// <summary>
        /// Applies electron-beam calibration, then fetches the image and reads its memento through
        /// GetImage.
        /// </summary>
        private AdornedImage GetImageWithMagCal(ImageGetSettings imageSettings)
        {
            // Apply MagCal correction values
            ApplyMagCalCorrectionValues();
            return GetImage(imageSettings);
        }

        /// <summary>
        /// Always applies calibration, converts only the pixel data to a bitmap, and copies the
        /// metadata across; no bit-depth recoding is done on this path.
        /// </summary>
        protected virtual AdornedBitmapSource GetAdornedBitmapSourceWithoutContext(ImageGetSettings imageSettings)
        {
            var image = GetImageWithMagCal(imageSettings);
            var bitmap = AdornedBitmapSourceConversions.ToAdornedBitmapSource(image.Image);
            bitmap.Metadata = image.Metadata;
            bitmap.IsValidRendarioImage = true;
            return bitmap;
        }

        /// <summary>
        /// Takes a copy of the image the object-model source currently holds instead of grabbing a
        /// new one. It recodes that copy as GetRawImageWithoutContext does, then casts it to the
        /// settings' ReducedArea.
        /// </summary>
        protected virtual RawImage GetImageCopyWithoutContext(ImageGetSettings imageSettings)
        {
            var rendarioRawImage = objectModelImageDataSource.GetImageCopy();

            if (imageSettings.Bits != null && imageSettings.Bits != -1 &&
                rendarioRawImage.Descriptor.Bits != imageSettings.Bits)
            {
                var proc = ImgProc.GetIRawImageProcessing().Conversions;
                rendarioRawImage = proc.Recode(rendarioRawImage, Reformat_Layout.NoChange, (int)imageSettings.Bits, RawImageEncoding.Integer);
            }

            rendarioRawImage = ImgProc.GetIRawImageProcessing().Conversions.Cast(rendarioRawImage, imageSettings.ReducedArea);
            return rendarioRawImage;

        }

        /// <summary>
        /// Runs a multi-frame or reduced-area acquisition on a freshly initialised scan engine and
        /// returns the image together with the pixel rectangle it covers. It remembers the current
        /// scan settings, initialises the engine without a filter, may purge old saved frames, and
        /// starts acquiring. It then integrates with drift correction or takes a single multi-frame
        /// get, stretches the histogram if asked, recodes to ColorDepth, and re-applies the
        /// remembered settings at 8-bit.
        /// </summary>
        protected (RawImage, Rectangle) DoDriftCorrection(ImageGrabSettings grabSettings)
        {
            // Per-frame timeout: pixels × dwell × line integration, doubled, plus 30. For
            // 1024×1024 pixels, dwell 1e-6 and line integration 1, this is 1024·1024·1e-6·2 + 30 ≈
            // 32.1, in the unit the Time(double) constructor takes.
            var snapshotTime = new Time((double)(grabSettings.ScanResolution.Height * grabSettings.ScanResolution.Width *
                                            grabSettings.DwellTime * grabSettings.LineIntegration *
                                         2) + 30.0d);
            // re-init scan engine
            ScanSettings scanSettings = internalDataSource.ReadCurrentScanSettings();
            // The settings were read on the previous line, before InitScanEngineWithNoFilter
            // changed the engine, so the restore at the end returns to the pre-grab settings apart
            // from the colour depth, which is forced to 8.
            internalDataSource.InitScanEngineWithNoFilter(grabSettings);

            var path = grabSettings.TempAcquiredImagesFolder;
            // Old frame files are purged only when frames are saved under the default strategy;
            // TimeOutForSavedDCFIFrameImages is treated as an age in days.
            if (grabSettings.DciStrategy == DciStrategy.Default &&
                grabSettings.SaveDCFIFrameImages)
            {
                _ = grabSettings.TempAcquiredImagesFolder;
                DeleteSavedDcfiFrames(path, grabSettings.TimeOutForSavedDCFIFrameImages);
            }

            RawImage rendarioRawImage = null;
            IRawImageProcessing proc;

            // Acquisition starts here and, on normal completion, is stopped by whichever route
            // runs: after the last frame in both integration routines, or right after the single
            // get.
            internalDataSource.StartAcquiring();
            var reducedAreaForImage = Rectangle.Empty;
            // The beam's reduced-area scan area is converted to pixels of the requested scan
            // resolution. When no reduced area was requested the rectangle stays empty, and the
            // gets below fetch the full frame.
            if (!grabSettings.ReducedAreaRegion.IsEmpty)
            {
                reducedAreaForImage = ReducedAreaHelper.GetPixelReducedArea(grabSettings.ScanResolution,
                    beam.Scanning.ReducedAreaScanSettings.ScanArea);
            }
            proc = null;

            // Integration runs only for more than one frame with the default strategy; a
            // reduced-area request with a single frame or another strategy takes GetSingleFrame.
            if (grabSettings.DciStrategy == DciStrategy.Default &&
                grabSettings.NumberOfFrames > 1)
            {
                SalLogger.Log($"EnableDCFIWithCVL = [{configuration.EnableDCFIWithCVL}]");

                // EnableDCFIWithCVL selects the producer/consumer computer-vision routine;
                // otherwise frames go to temp files and are integrated with the image processing
                // library's drift-corrected filter.
                if (configuration.EnableDCFIWithCVL)
                {
                    rendarioRawImage = DoDriftCorrectedFrameIntegrationCVL();
                }
                else
                {
                    rendarioRawImage = DoDriftCorrectedFrameIntegrationRendario();
                }
            }
            else
            {
                rendarioRawImage = GetSingleFrame();
            }

            // Stretching runs on the integrated result, before any bit-depth recoding.
            if (grabSettings.StretchHistogram)
            {
                if (proc == null)
                {
                    proc = ImgProc.GetIRawImageProcessing();
                }

                rendarioRawImage = proc.ContrastBrightness.StretchHistogram(rendarioRawImage,
                    grabSettings.DriftCorrectionSettings.BottomTailFraction,
                    grabSettings.DriftCorrectionSettings.TopTailFraction,
                    grabSettings.DriftCorrectionSettings.BottomGrayLevel,
                    grabSettings.DriftCorrectionSettings.TopGrayLevel);
            }

            // Recodes when the result's depth differs from the requested ColorDepth; for example,
            // an 8-bit integration result with ColorDepth 16 is recoded to 16-bit integer.
            if (rendarioRawImage.Descriptor.Bits !=
                grabSettings.ColorDepth)
            {
                if (proc == null)
                {
                    proc = ImgProc.GetIRawImageProcessing();
                }

                rendarioRawImage = proc.Conversions.Recode(rendarioRawImage, Reformat_Layout.NoChange, grabSettings.ColorDepth,
                    RawImageEncoding.Integer);
            }

            // switch back to 8-bit data from grab engine, so screen update is faster, since we'll always start with a new scan engine
            scanSettings.ColorDepth = (int)ImageBits.Eight;
            internalDataSource.ApplyCurrentScanSettings(scanSettings);

            // Callers use this rectangle as the memento region, so an empty reduced area becomes
            // the full scan frame; 2048×1768 gives (0, 0, 2048, 1768).
            if (reducedAreaForImage.IsEmpty)
            {
                reducedAreaForImage = new Rectangle(0, 0,
                    grabSettings.ScanResolution.Width, grabSettings.ScanResolution.Height);
            }

            return (rendarioRawImage, reducedAreaForImage);

            // Producer/consumer integration. This thread acquires frames and queues them, while a
            // high-priority background thread, started after frame 0, merges each new frame into a
            // running Mat with the drift-correcting operator. The join waits for that thread, any
            // integration error is rethrown here, and the final Mat becomes a RawImage through a
            // PNG round trip.
            RawImage DoDriftCorrectedFrameIntegrationCVL()
            {
                SalLogger.Log("Beginning basic image DCFI processing");

                Stopwatch dispatcherSW = new Stopwatch();
                dispatcherSW.Start();

                Guid jobID = Guid.NewGuid();
                Mat finalMatImage = null;
                // Set from the first frame's actual resolution before the integration thread is
                // started, so the thread sees it already populated.
                Rectangle? reducedAreaForDriftCorrection = null;

                // Frames travel as (index, bitmap) pairs, and the consumer checks the index on
                // every dequeue so frames are integrated strictly in acquisition order.
                ConcurrentQueue<(int index, IAdornedBitmapSource image)> imageQueue 
                    = new ConcurrentQueue<(int index, IAdornedBitmapSource image)>();

                // Signalled once for each acquired frame after the first. An AutoResetEvent can
                // merge several Set calls into one wake-up, which is why the consumer re-reads the
                // queue head after each wait instead of counting signals.
                AutoResetEvent integrationWaitHandle = new AutoResetEvent(false);
                // Cancelled only by the acquisition side when it throws, which makes the consumer
                // stop waiting and leave its loop.
                CancellationTokenSource integrationCancellationTokenSource = new CancellationTokenSource();

                Thread integrationThread = null;
                // Once true, the consumer no longer waits for signals, because every frame it
                // still needs is already queued.
                bool acquisitionComplete = false;
                // Set by the integration thread and checked by the acquisition loop after each
                // frame, which stops acquiring early when it is set; it is rethrown after the
                // join.
                Exception integrationException = null;

                DoMultithreadedFrameAccumulation();

                SalLogger.Log("Waiting for integration to finish");

                // Reached only when acquisition finished without throwing; otherwise the exception
                // has already propagated from the call above, and the background thread is left to
                // observe the cancellation.
                integrationThread.Join();

                SalLogger.Log("Done waiting");

                dispatcherSW.Stop();

                SalLogger.Log($"DCFI total processing (acquisition + integration) time for {grabSettings.NumberOfFrames} frames took {dispatcherSW.Elapsed.ToString("mm\\:ss\\:fff")}");

                if (integrationException != null)
                {
                    throw integrationException;
                }

                RawImage returnImage = null;
                // Encoding the Mat as PNG and decoding with PreservePixelFormat keeps the pixel
                // format; the frozen frame is converted into the returned RawImage.
                using (System.IO.MemoryStream ms = finalMatImage.ToMemoryStream(".png"))
                {
                    var frame = BitmapDecoder.Create(ms, BitmapCreateOptions.PreservePixelFormat,
                        BitmapCacheOption.OnLoad)
                        .Frames.Single();
                    frame.Freeze();
                    returnImage = frame.ToRawImage();
                }


                return returnImage;

                // Producer loop on the calling thread. Frame 0 is acquired and queued before the
                // integration thread exists, so the thread's first dequeue finds it; later frames
                // each signal the consumer, and the last one also stops acquisition. With 3
                // frames: frame 0 starts the thread, frame 1 signals, and frame 2 signals and
                // stops acquiring.
                void DoMultithreadedFrameAccumulation()
                {
                    // acquisition 
                    try
                    {
                        int imgIndex = 0;

                        SalLogger.Log("Beginning frame acquisition");
                        // Every frame is fetched with Frame validation, frame count 1, the
                        // per-frame snapshotTime timeout and the reduced area computed earlier.
                        var imageSettings = new ImageGetSettings(GetImageValidation.Frame, 1, snapshotTime, reducedAreaForImage);

                        TimeSpan aggregatedTime = new TimeSpan();
                        while (imgIndex < grabSettings.NumberOfFrames)
                        {
                            var (scanRes, loopTime) = GetAndEnqueueNextFrame(imageSettings, imgIndex);
                            aggregatedTime += loopTime;
                            if (imgIndex == 0) // first image, start up integration
                            {
                                reducedAreaForDriftCorrection = ReducedAreaHelper.GetPixelReducedArea(scanRes, grabSettings.DriftCorrectionSettings.RegionOfInterest);
                                integrationThread = new Thread(DoImageIntegration)
                                {
                                    Priority = ThreadPriority.Highest,
                                    IsBackground = true,
                                };
                                integrationThread.Start();
                            }
                            else if (imgIndex == grabSettings.NumberOfFrames - 1)
                            {
                                integrationWaitHandle.Set();
                                internalDataSource.StopAcquiring();
                            }
                            else
                            {
                                integrationWaitHandle.Set();
                            }

                            imgIndex += 1;
                            // Checked after each frame so an integration failure stops further
                            // acquisition; acquisitionComplete is still set after the loop.
                            if (integrationException != null)
                            {
                                break;
                            }
                        }

                        // After a normal finish every remaining frame is in the queue, so setting
                        // this lets the consumer skip its signal waits.
                        acquisitionComplete = true;
                        if (integrationException == null)
                        {
                            SalLogger.Log($"Frame acquisition complete - aggregated time " + aggregatedTime.ToString("mm\\:ss\\:fff"));
                        }
                        else
                        {
                            SalLogger.LogWarning($"Frame acquisition interrupted due to integration error(s) - aggregated time " + aggregatedTime.ToString("mm\\:ss\\:fff"));
                        }
                    }
                    catch (Exception e)
                    {
                        SalLogger.LogException(e, "Some error during Acquisition");
                        // Cancelling wakes the consumer if it is blocked in WaitUntilAvailable and
                        // makes it leave its loop; the exception then propagates to the caller.
                        integrationCancellationTokenSource.Cancel();
                        throw;
                    }
                }

                // Consumer loop on the background thread. Frame 0 becomes the base Mat; frames
                // 1..N-1 are each waited for unless acquisition has finished, dequeued in order,
                // and merged into the running Mat. The result, including a partial one after
                // cancellation, is stored in finalMatImage. Exceptions are stored in
                // integrationException for the acquiring thread to rethrow after the join.
                void DoImageIntegration()
                {
                    Stopwatch integrationSW = new Stopwatch();
                    integrationSW.Start();

                    Mat matImage = null;
                    try
                    {
                        SalLogger.Log("Beginning frame integration");

                        // Frame 0 is already queued, because the thread is started only after it
                        // was enqueued.
                        matImage = DequeueNextFrame(0).Image.ToMat();

                        TimeSpan integrationTimeSpan = new TimeSpan();
                        for (int imgIndex = 1; imgIndex < grabSettings.NumberOfFrames; imgIndex++)
                        {
                            // With acquisition complete, all remaining frames are queued, so no
                            // wait or cancellation check is needed.
                            if (acquisitionComplete)
                            {
                                SalLogger.Log($"Beginning integration of frame [{imgIndex}]");
                            }
                            else { 
                                if (integrationCancellationTokenSource.IsCancellationRequested)
                                {
                                    SalLogger.LogWarning($"Integration was cancelled at frame [{imgIndex}]");
                                    break;
                                }

                                var waitTime = WaitUntilAvailable(imgIndex);

                                // Cancellation is checked again after the wait, so a cancel that
                                // arrives while waiting stops the loop before any dequeue.
                                if (integrationCancellationTokenSource.IsCancellationRequested)
                                {
                                    SalLogger.LogWarning($"Integration was cancelled at frame [{imgIndex}]");
                                    break;
                                }

                                SalLogger.Log($"Beginning integration of frame [{imgIndex}] wait signal after {waitTime.ToString("mm\\:ss\\:fff")}");
                            }

                            Stopwatch loopSW = new Stopwatch();
                            loopSW.Start();
                            
                            // The operator receives the running result, the next frame in order,
                            // the drift ROI derived from frame 0's resolution, and the frame
                            // index. DequeueNextFrame throws if the queue head is not that index.
                            matImage = ComputerVisionLibrary.CVL.Operators.DriftCorrectedFrameIntegrationRealTimeMat(matImage, DequeueNextFrame(imgIndex),
                                reducedAreaForDriftCorrection, imgIndex);

                            loopSW.Stop();

                            integrationTimeSpan += loopSW.Elapsed;
                            SalLogger.Log($"Integration of fame [{imgIndex}] took {loopSW.Elapsed.ToString("mm\\:ss\\:fff")}");
                        }
                        finalMatImage = matImage;
                        SalLogger.Log("Frame integration complete - aggregated time " + integrationTimeSpan.ToString("mm\\:ss\\:fff"));
                    }
                    catch (Exception e)
                    {
                        SalLogger.LogException(e, "Some error during Integration");
                        integrationException = e;
                    }
                    finally
                    {
                        integrationSW.Stop();

                        SalLogger.Log($"Total time on the integration thread " + integrationSW.Elapsed.ToString("mm\\:ss\\:fff"));
                    }
                }

                // this method gets the next frame from the microscope, logs it, tabulates the time it took to do so, and enqueues it for further processing
                // it returns the scan resolution, since we already have the entire image in memory at this point
                (ScanResolution scanResolution, TimeSpan elapsedTime) GetAndEnqueueNextFrame(ImageGetSettings imageSettings, int imgIndex)
                {
                    ScanResolution scanResolution = ScanResolution.NULL;

                    SalLogger.Log($"Acquiring frame [{imgIndex}]");
                                    
                    Stopwatch loopSW = new Stopwatch();
                    loopSW.Start();

                    // The raw image is disposed at the end of this block, after
                    // ToIAdornedBitmapSource has produced the queued bitmap and the optional frame
                    // file has been written. The stopwatch stops as soon as the get returns, so
                    // the reported time covers only the fetch.
                    using (RawImage rawImage = GetRawImageWithoutContext(imageSettings, magCalCorrectionOn: true))
                    {
                        loopSW.Stop(); // we've released from the microscope
                        
                        // Taken from the fetched image's descriptor rather than from the grab
                        // settings; frame 0's value sizes the drift-correction ROI.
                        scanResolution = new ScanResolution(rawImage.Descriptor.Width, rawImage.Descriptor.Height);

                        EnqueueFrame(imgIndex, rawImage.ToIAdornedBitmapSource());
                        if (grabSettings.SaveDCFIFrameImages)
                        {
                            SaveDcfiFrame(rawImage, imgIndex);
                        }

                        SalLogger.Log($"Frame [{imgIndex}] acquired - {loopSW.Elapsed.ToString("mm\\:ss\\:fff")}");
                    }
                    return (scanResolution, loopSW.Elapsed);
                }

                void EnqueueFrame(int imgIndex, IAdornedBitmapSource img)
                {
                    SalLogger.Log($"Enqueuing image for frame [{imgIndex}]");

                    imageQueue.Enqueue((imgIndex, img));
                }

                // this method keeps waiting until the frame we need is available for processing or the integration is cancelled
                TimeSpan WaitUntilAvailable(int frameIndex)
                {
                    Stopwatch loopSW = new Stopwatch();
                    loopSW.Start();
                    // Ready means the queue head index has reached frameIndex. Since the consumer
                    // removes frames in order, the head is the next frame it needs; waiting for
                    // frame 3 while the queue is empty (-1) keeps looping.
                    var latestIndex = LatestAvailableFrameIndex();
                    while (latestIndex < frameIndex)
                    {
                        SalLogger.Log($"Frame for index [{frameIndex}] is not yet ready - latest available frame is [{latestIndex}] - waiting for signal");
                        // Each wait lasts at most three minutes. A timeout just re-reads the queue
                        // head and waits again, so the loop ends only on a ready frame or on
                        // cancellation.
                        WaitHandle.WaitAny(new[] { integrationWaitHandle, integrationCancellationTokenSource.Token.WaitHandle }, TimeSpan.FromMinutes(3));

                        if (integrationCancellationTokenSource.IsCancellationRequested)
                        {
                            SalLogger.LogWarning($"Integration was cancelled at frame [{frameIndex}]");
                            break;
                        }
                        latestIndex = LatestAvailableFrameIndex();
                    }
                    loopSW.Stop();

                    return loopSW.Elapsed;
                }

                // returns the latest available frame that's ready to go in the imageQueue
                // this value could be changed by the ACQ thread immediately after this method executes - so make sure to double-check that it's ready before pushing to CVL
                int LatestAvailableFrameIndex()
                {
                    // An empty queue yields -1, which is below every frame index and so keeps
                    // WaitUntilAvailable waiting.
                    if (imageQueue.IsEmpty)
                    {
                        SalLogger.Log("imageQueue is empty");
                        return -1;
                    }

                    // Peeks the head of the queue, the oldest frame not yet dequeued, without
                    // removing it; a failed peek also yields -1.
                    if (imageQueue.TryPeek(out (int index, IAdornedBitmapSource frame) returnValue))
                    {
                        SalLogger.Log($"available index = {returnValue.index}");
                        return returnValue.index;
                    }
                    else
                    {
                        SalLogger.Log($"Could not peek queue");
                        return -1;
                    }
                }

                IAdornedBitmapSource DequeueNextFrame(int imgIndex)
                {
                    SalLogger.Log($"Dequeuing image for frame [{imgIndex}] - queue size is [{imageQueue.Count}]");

                    // Throws when the queue is empty or the head holds a different index, so a
                    // frame is never integrated out of order; DoImageIntegration catches the
                    // exception and reports it through integrationException.
                    if (!imageQueue.TryDequeue(out (int index, IAdornedBitmapSource frame) returnValue))
                    {
                        throw new Exception($"Could not dequeue next frame data");
                    }
                    else if (returnValue.index != imgIndex)
                    {
                        throw new Exception($"Frame index [{returnValue.index}] was unexpected - expected [{imgIndex}]");
                    }
                    else
                    {
                        return returnValue.frame;
                    }
                }

                // Builds a temp-folder .tif name from the job ID, frame index and optional suffix;
                // index 2 with suffix raw gives DcfiImage_{jobID}_2_raw.tif, and a null suffix
                // drops the underscore part.
                string GetTempImagePath(int imgIndex, string suffix)
                {
                    var fileName = $"DcfiImage_{jobID}_{imgIndex}{(suffix == null ? "" : "_" + suffix)}.tif";
                    return Path.GetTempPath() + fileName;
                }
            }

            // File-backed alternative to the producer/consumer routine. Every frame is acquired
            // and saved to a temp-folder path before any integration starts. The path list is then
            // reversed, so the last acquired frame is the reference image and earlier frames are
            // added to the drift-corrected filter newest first. Each added frame's file is deleted
            // once it has been added.
            RawImage DoDriftCorrectedFrameIntegrationRendario()
            {
                // Acquire images and do frame integration
                RawImage image = null;
                var tmpImagePaths = new List<string>();
                var tempPath = Path.GetTempPath();
                for (int i = 0; i < grabSettings.NumberOfFrames; i++)
                {
                    using (RawImage tmpImage = GetRawImageWithoutContext(new ImageGetSettings(GetImageValidation.Frame, 1, snapshotTime, reducedAreaForImage), magCalCorrectionOn: true))
                    {
                        // Acquisition stops as soon as the last frame's get returns, before its
                        // file is written.
                        if (i == grabSettings.NumberOfFrames - 1)
                        {
                            internalDataSource.StopAcquiring();
                        }

                        // The name depends only on the frame index, so a file left from an earlier
                        // run with the same index is deleted before the new frame is saved.
                        var fileName = $"{"DcfiImage_"}{i}{".tif"}";
                        var tmpImagePath = Path.Combine(tempPath, fileName);
                        if (File.Exists(tmpImagePath))
                        {
                            File.Delete(tmpImagePath);
                        }
                        tmpImage.ToIAdornedBitmapSource().Save(tmpImagePath);

                        tmpImagePaths.Add(tmpImagePath);

                        if (grabSettings.SaveDCFIFrameImages)
                        {
                            SaveDcfiFrame(tmpImage, i);
                        }
                    }
                }

                // After the reverse, index 0 is the last acquired frame; with 3 frames the order
                // becomes 2, 1, 0, and frame 2 is the reference.
                tmpImagePaths.Reverse();
                image = new AdornedBitmapSource(tmpImagePaths[0]).ToRawImage();

                // The drift-correction ROI is converted to pixels using the reference image's own
                // size.
                var roiRect = ReducedAreaHelper.GetPixelReducedArea(
                    new ScanResolution(image.Descriptor.Width, image.Descriptor.Height),
                    grabSettings.DriftCorrectionSettings.RegionOfInterest);
                if (proc == null)
                {
                    proc = ImgProc.GetIRawImageProcessing();
                }

                // The filter is disposed at the end of the block, after DCImage has been read as
                // the result.
                using (var filter = proc.FeatureAlignment.GetDriftCorrectedImaging(image, roiRect))
                {
                    for (int i = 1; i < grabSettings.NumberOfFrames; i++)
                    {
                        using (var img = new AdornedBitmapSource(tmpImagePaths[i]).ToRawImage())
                        {
                            filter.AddImage(img);
                        }
                        if (File.Exists(tmpImagePaths[i]))
                        {
                            File.Delete(tmpImagePaths[i]);
                        }
                    }
                    image = filter.DCImage;
                }
                return image;
            }

            // Performs one get with the frame count set to NumberOfFrames and the per-frame
            // timeout multiplied by it; 4 frames with a 32.1 timeout give 128.4. Acquisition stops
            // right after the get returns.
            RawImage GetSingleFrame()
            {
                var image = GetRawImageWithoutContext(
                    new ImageGetSettings(GetImageValidation.Frame, grabSettings.NumberOfFrames,
                        snapshotTime *
                        grabSettings.NumberOfFrames, reducedAreaForImage), magCalCorrectionOn: true);
                internalDataSource.StopAcquiring();
                return image;
            }

            // Saves a frame into TempAcquiredImagesFolder with a millisecond timestamp in the
            // name, such as DcfiImage_Frame_3_<timestamp>.tif; CreateDirectory does nothing if the
            // folder exists. Failures are logged and swallowed, so saving never interrupts
            // acquisition.
            void SaveDcfiFrame(RawImage indexImage, int imgIndex)
            {
                try
                {
                    var saveDirectoryPath = grabSettings.TempAcquiredImagesFolder;
                    Directory.CreateDirectory(saveDirectoryPath);

                    string saveFilepath = Path.Combine(saveDirectoryPath, $"{"DcfiImage_"}{"Frame_"}{imgIndex}{$"_{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}"}{".tif"}");
                    indexImage.ToIAdornedBitmapSource().Save(saveFilepath);

                }
                catch (Exception e)
                {
                    SalLogger.Log($"Unable to save DCFI frame Images : {e}");
                }
            }
        }

        /// <summary>
        /// Variant with a caller-chosen folder, prefix and extension, written through
        /// ImageFileWriter; the name is prefix + Frame_ + index + _ + timestamp + extension.
        /// Failures are logged, not thrown.
        /// </summary>
        private static void SaveDcfiFrame(RawImage frame, int frameIndex, string directoryPath, string filenamePrefix, string filenameType)
        {
            try
            {
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                var nowTime = $"{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}";
                var filename = $"{filenamePrefix}{"Frame_"}{frameIndex}{$"_{nowTime}"}{filenameType}";
                ImageFileWriter.Save(Path.Combine(directoryPath, filename), frame);
            }
            catch (Exception e)
            {
                SalLogger.Log($"Unable to save DCFI frame Images : {e}");
            }
        }

        /// <summary>
        /// Deletes files in the folder, but not in subfolders, whose creation time is at least the
        /// given number of days old; 2 deletes files created 48 hours ago or earlier, and 0 deletes
        /// every file. A missing folder is skipped. An IOException on one file is logged and the
        /// loop continues, while any other error ends the sweep and is logged.
        /// </summary>
        private static void DeleteSavedDcfiFrames(string directoryPath, int timeOutForSavedDCFIFrameImages)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    string[] fileEntries = Directory.GetFiles(directoryPath);
                    foreach (string file in fileEntries)
                    {
                        DateTime creationTime = File.GetCreationTime(file);
                        if ((DateTime.Now - creationTime).TotalHours >= timeOutForSavedDCFIFrameImages * 24)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (IOException ex)
                            {
                                SalLogger.Log($"Failed to delete temporarily acquired DCFI frame Images : {ex}");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SalLogger.Log($"Unable to delete DCFI frame Images : {e}");
            }

        }

        /// <summary>
        /// Routes to big or normal validation using IsBigSnapshot and returns the error list
        /// without throwing; an empty list means the settings passed.
        /// </summary>
        protected virtual IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            if (IsBigSnapshot(grabSettings))
            {
                return ValidateBigGrabSettings(grabSettings);
            }

            return ValidateNormalGrabSettings(grabSettings);
        }

        /// <summary>
        /// Throws SALImagingException when scanning is missing or the resolution is unsupported,
        /// and throws ArgumentException listing every validation error otherwise.
        /// </summary>
        private void ThrowIfNormalGrabConditionsInvalid(ImageGrabSettings grabSettings)
        {
            if (!beam.Scanning.IsAvailable)
            {
                throw new SALImagingException(
                    $"Unsupported beam type '{internalDataSource.ImagingSourceType}'");
            }

            if (!beam.Scanning.SupportsScanResolution(grabSettings.ScanResolution))
            {
                throw new SALImagingException(
                    $"Scan resolution not supported: {grabSettings.ScanResolution.Width}(w) {grabSettings.ScanResolution.Height}(h) {grabSettings.ColorDepth}(d)");
            }

            var errors = ValidateNormalGrabSettings(grabSettings);
            if (errors.Count > 0)
            {
                throw new ArgumentException("The errors are:" + Environment.NewLine +
                                            errors.ConcatErrorMessages());
            }
        }

        /// <summary>
        /// Rejects square resolutions, which belong to the big-snapshot path, then appends the
        /// shared normal checks.
        /// </summary>
        private IList<IValidationError> ValidateNormalGrabSettings(ImageGrabSettings grabSettings)
        {
            List<IValidationError> errors = new List<IValidationError>();
            if (IsBigSnapshot(grabSettings))
            {
                errors.Add(new ValidationError("ScanResolution",
                    $"Resolution {grabSettings.ScanResolution} isn't a valid NON-big snapshot resolution."));
            }

            var subErrors = ValidateNormalGrabSettingsInternal(grabSettings);

            errors.AddRange(subErrors);

            return errors;
        }

        internal static IList<IValidationError> ValidateNormalGrabSettingsInternal(ImageGrabSettings grabSettings)
        {
            var errors = new List<IValidationError>();

            return errors;
        }

        /// <summary>
        /// Big snapshots are allowed only for electron and ion sources; any other type throws
        /// ArgumentException before the settings are validated.
        /// </summary>
        private void ThrowIfBigGrabConditionsInvalid(ImageGrabSettings grabSettings)
        {
            var beamType = internalDataSource.ImagingSourceType;
            switch (beamType)
            {
                case BeamType.Electron:
                case BeamType.Ion:
                    break;
                default:
                    throw new ArgumentException(
                        $"Unsupported beam type '{internalDataSource.ImagingSourceType}' for big snapshot.");
            }

            IList<IValidationError> errors = ValidateBigGrabSettings(grabSettings);
            if (errors.Count > 0)
            {
                throw new ArgumentException("The errors are:" + Environment.NewLine +
                                            errors.ConcatErrorMessages());
            }
        }

        private IList<IValidationError> ValidateBigGrabSettings(ImageGrabSettings grabSettings)
        {
            List<IValidationError> errors = new List<IValidationError>();
            var subErrors = ValidateBigGrabSettingsInternal(grabSettings);
            errors.AddRange(subErrors);

            return errors;
        }

        /// <summary>
        /// Checks line integration and colour depth against what the connected server version
        /// allows. Line integration 1 always passes, values above 1 pass only when
        /// IsLineIntegrationForBigSnapshotSupported is true, and values below 1 always fail. Colour
        /// depth 8 always passes, 16 needs Is16BitBigSnapshotSupported, and any other depth, such
        /// as 12, fails.
        /// </summary>
        internal static IList<IValidationError> ValidateBigGrabSettingsInternal(ImageGrabSettings grabSettings)
        {
            var errors = new List<IValidationError>();
            var platformVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;

            if (grabSettings.LineIntegration != 1 &&
                !(grabSettings.LineIntegration > 1 && IsLineIntegrationForBigSnapshotSupported()))
            {
                // Version.ToString(3) renders major.minor.build, so the message names the server
                // version that rejected the setting.
                errors.Add(
                    new ValidationError("LineIntegration",
                        "Line integration for big snapshots isn't supported by XT " +
                        platformVersion.ToString(3) +
                        "."));
            }

            if (grabSettings.ColorDepth != 8 &&
                !(grabSettings.ColorDepth == 16 && Is16BitBigSnapshotSupported()))
            {
                errors.Add(
                    new ValidationError("ColorDepth",
                        $"{grabSettings.ColorDepth}-bit big snapshot isn't supported by XT {platformVersion.ToString(3)}."));
            }

            return errors;
        }

        /// <summary>
        /// Any square resolution counts as big: 512×512 and 4096×4096 both do, while 4096×3536 does
        /// not.
        /// </summary>
        internal static bool IsBigSnapshot(ImageGrabSettings grabSettings)
        {
            return grabSettings.ScanResolution.Width == grabSettings.ScanResolution.Height;
        }

        /// <summary>
        /// True when HasPia4 holds, when the server version is 13.9 with build 1 or later, or when
        /// IsPatchedScios holds.
        /// </summary>
        private static bool Is16BitBigSnapshotSupported()
        {
            var platformVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            bool isScios19 = (platformVersion.Major == 13) && (platformVersion.Minor == 9) && (platformVersion.Build >= 1);
            bool isPatchedScios = IsPatchedScios(platformVersion);
            return HasPia4() ||
                    isScios19 || isPatchedScios;
        }

        /// <summary>
        /// True when HasPia4 holds, for server version 12.4 with build 2 or later, for 14.5 with
        /// build 1 or later, or when IsPatchedScios holds.
        /// </summary>
        private static bool IsLineIntegrationForBigSnapshotSupported()
        {
            var platformVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            bool isFtsLegacy = (platformVersion.Major == 12) && (platformVersion.Minor == 4) && (platformVersion.Build >= 2);
            bool isFts2016 = (platformVersion.Major == 14) && (platformVersion.Minor == 5) && (platformVersion.Build >= 1);
            bool isPatchedScios = IsPatchedScios(platformVersion);

            return HasPia4() ||
                isFtsLegacy || isFts2016 || isPatchedScios;
        }

        /// <summary>
        /// Requires server version 20.0 and the presence of a specific registry key under
        /// HKEY_LOCAL_MACHINE; OpenSubKey returns null when the key does not exist.
        /// </summary>
        private static bool IsPatchedScios(Version version)
        {
            return (version.Major == 20) && (version.Minor == 0) &&
                   (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\RENDARIO\PlatformPatches\SciosMultidetector") != null);
        }

        /// <summary>
        /// True for server major versions 15, 17, 18 and 24, and for any major version above 24.
        /// </summary>
        private static bool HasPia4()
        {
            var platformVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
            bool isFtsLegacy10 = (platformVersion.Major == 15);
            bool isFtsLegacy11 = (platformVersion.Major == 17);
            bool isFtsLegacyBundle20 = (platformVersion.Major == 18);
            bool isFtsLegacyBundle21 = (platformVersion.Major == 24);
            bool isFutureFts = (platformVersion.Major > 24);
            return isFtsLegacy10 || isFtsLegacy11 || isFtsLegacyBundle20 || isFtsLegacyBundle21 || isFutureFts;
        }

        /// <summary>
        /// Treats a missing metadata value as 1: (1, null) and (3, 3) match, while (2, null) and
        /// (1, 2) do not. Comparing an int with a null int? is false in C#, so only the second
        /// clause accepts null.
        /// </summary>
        private static bool AreEqualWithOneAsNull(int value1, int? value2)
        {
            return (value1 == value2) || ((value1 == 1) && (value2 == null));
        }

        /// <summary>
        /// Compares the requested grab settings with the metadata, for electron and ion beams only,
        /// and throws ParameterMismatchException listing every mismatch at once; null settings or a
        /// missing beam type skip all checks.
        /// </summary>
        protected void CheckForMatchingImagingParameters(ImageGrabSettings grabsettings, IMetadataQuantified metaData)
        {
            if (grabsettings != null)
            {
                if (metaData.Acquisition.BeamType != null)
                {
                    if (metaData.Acquisition.BeamType.Value == BeamType.Electron ||
                        metaData.Acquisition.BeamType.Value == BeamType.Ion)
                    {
                        var errorString = string.Empty;

                        // Both dwell times are snapped to 25 ns steps and compared to three
                        // significant digits, so 1.01 µs and 1.0 µs both become 1000 ns and are
                        // not reported.
                        if (RoundToNanoSeconds(grabsettings.DwellTime).CompareRoundedSignificantDigits
                                (RoundToNanoSeconds(metaData.ScanSettings.DwellTime), 3) != 0)
                        {
                            errorString += string.Format("Grab Settings Dwell Time: {0}\n  Metadata Dwell Time: {1}",
                                                         grabsettings.DwellTime, metaData.ScanSettings.DwellTime) +
                                           Environment.NewLine;
                        }
                        if (!AreEqualWithOneAsNull(grabsettings.LineIntegration, metaData.ScanSettings.LineIntegrationCount))
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings LineIntegration: {0}\n  Metadata LineIntegration: {1}",
                                    grabsettings.LineIntegration, metaData.ScanSettings.LineIntegrationCount) +
                                Environment.NewLine;
                        }
                        if (!AreEqualWithOneAsNull(grabsettings.ScanInterlacing, metaData.ScanSettings.LineInterlacing))
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanInterlacing: {0}\n  Metadata ScanInterlacing: {1}",
                                    grabsettings.ScanInterlacing, metaData.ScanSettings.LineInterlacing) +
                                Environment.NewLine;
                        }
                        // The frame count is compared with the metadata's filter frame count and
                        // has no null tolerance, unlike line integration and interlacing.
                        if (grabsettings.NumberOfFrames != metaData.BinaryResult.FilterFrameCount)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings Number Of Frames: {0}\n  Metadata Number Of Frames: {1}",
                                    grabsettings.NumberOfFrames, metaData.BinaryResult.FilterFrameCount) +
                                Environment.NewLine;
                        }
                        if (grabsettings.ScanResolution.Width != metaData.ScanSettings.ScanSize.Width)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanResolution Width: {0}\n  Metadata ScanResolution Width: {1}",
                                    grabsettings.ScanResolution.Width, metaData.ScanSettings.ScanSize.Width) +
                                Environment.NewLine;
                        }
                        if (grabsettings.ScanResolution.Height != metaData.ScanSettings.ScanSize.Height)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanResolution Height: {0}\n  Metadata ScanResolution Height: {1}",
                                    grabsettings.ScanResolution.Height, metaData.ScanSettings.ScanSize.Height) +
                                Environment.NewLine;
                        }
                        if (!string.IsNullOrEmpty(errorString))
                        {
                            throw new ParameterMismatchException(
                                "The plaform returned an image with the wrong settings: " + Environment.NewLine +
                                errorString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same checks as the metadata overload, but on a mismatch the image is first
        /// saved to a new temp file whose path goes into the exception message; if saving fails,
        /// the failure is logged and the exception still names the path.
        /// </summary>
        protected void CheckForMatchingImagingParameters(ImageGrabSettings grabsettings, IMicroscopeImageQuantified image)
        {
            if (grabsettings != null)
            {
                if (image.Metadata.Acquisition.BeamType != null)
                {
                    if (image.Metadata.Acquisition.BeamType.Value == BeamType.Electron
                     || image.Metadata.Acquisition.BeamType.Value == BeamType.Ion)
                    {
                        var errorString = string.Empty;

                        if (RoundToNanoSeconds(grabsettings.DwellTime).CompareRoundedSignificantDigits
                                (RoundToNanoSeconds(image.Metadata.ScanSettings.DwellTime), 3) != 0)
                        {
                            errorString += string.Format("Grab Settings Dwell Time: {0}\n  Metadata Dwell Time: {1}",
                                                         grabsettings.DwellTime, image.Metadata.ScanSettings.DwellTime) +
                                           Environment.NewLine;
                        }
                        if (!AreEqualWithOneAsNull(grabsettings.LineIntegration, image.Metadata.ScanSettings.LineIntegrationCount))
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings LineIntegration: {0}\n  Metadata LineIntegration: {1}",
                                    grabsettings.LineIntegration, image.Metadata.ScanSettings.LineIntegrationCount) +
                                Environment.NewLine;
                        }
                        if (!AreEqualWithOneAsNull(grabsettings.ScanInterlacing, image.Metadata.ScanSettings.LineInterlacing))
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanInterlacing: {0}\n  Metadata ScanInterlacing: {1}",
                                    grabsettings.ScanInterlacing, image.Metadata.ScanSettings.LineInterlacing) +
                                Environment.NewLine;
                        }
                        if (grabsettings.NumberOfFrames != image.Metadata.BinaryResult.FilterFrameCount)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings Number Of Frames: {0}\n  Metadata Number Of Frames: {1}",
                                    grabsettings.NumberOfFrames, image.Metadata.BinaryResult.FilterFrameCount) +
                                Environment.NewLine;
                        }
                        if (grabsettings.ScanResolution.Width != image.Metadata.ScanSettings.ScanSize.Width)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanResolution Width: {0}\n  Metadata ScanResolution Width: {1}",
                                    grabsettings.ScanResolution.Width, image.Metadata.ScanSettings.ScanSize.Width) +
                                Environment.NewLine;
                        }
                        if (grabsettings.ScanResolution.Height != image.Metadata.ScanSettings.ScanSize.Height)
                        {
                            errorString +=
                                string.Format(
                                    "Grab Settings ScanResolution Height: {0}\n  Metadata ScanResolution Height: {1}",
                                    grabsettings.ScanResolution.Height, image.Metadata.ScanSettings.ScanSize.Height) +
                                Environment.NewLine;
                        }
                        if (!string.IsNullOrEmpty(errorString))
                        {
                            // GetTempFileName creates an empty file with a unique name, which
                            // AdornedImageIO.Save then writes the image into.
                            var filePath = Path.GetTempFileName();
                            try
                            {
                                AdornedImageIO.Save(filePath, image);
                            }
                            catch (Exception ex)
                            {
                                SalLogger.LogException(ex, "");
                            }
                            throw new ParameterMismatchException(
                                "The plaform returned an image with the wrong settings: " + Environment.NewLine +
                                errorString +
                                Environment.NewLine + " The image with the wrong settings has been saved here: " +
                                filePath);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of 25 ns: 103 ns gives 4.12 steps, rounded to 4, which is
        /// 100 ns. Exact halves follow Math.Round's default to-even rule, so 62.5 ns (2.5 steps)
        /// becomes 50 ns.
        /// </summary>
        private static Time RoundToNanoSeconds(Time input)
        {
            var timeRatio = input / twentyFiveNanoSeconds;
            timeRatio = Math.Round(timeRatio);
            return twentyFiveNanoSeconds * timeRatio;
        }

        /// <summary>
        /// Static readonly initialisation finishes before any static method of the class runs, so
        /// RoundToNanoSeconds sees this value set even though it is declared below it.
        /// </summary>
        private static readonly Time twentyFiveNanoSeconds = new Time(25.0f, SIPrefix.nano);

        /// <summary>
        /// Guards every Acquire*Base method; beam is null only for instances built with the
        /// constructor that takes no beam.
        /// </summary>
        protected void ThrowExceptionIfBeamIsNull()
        {
            if (beam == null)
            {
                throw new NotSupportedException("The operation is not supported for this beam type.");
            }
        }

        /// <summary>
        /// Gets current memento, and gets human readable metadata string as parameter
        /// </summary>
        /// <param name="mementoAsString">If memento is not null, memento is represented as human readable string</param>
        /// <param name="memento">If memento is not null, memento translated as SAL.Imaging memento. If it is null, mementoAsString is set</param>
        /// <param name="reducedArea">ROI rectangle</param> 
        /// <returns>Quantified metadata of the acquired image</returns>
        protected IMetadataQuantified GetCurrentMemento(out string mementoAsString, out Memento memento, Rectangle reducedArea,
            ImageGrabSettings grabSettings = null, RawImage image = null)
        {
            // Delegates to MementoHelper with the image source's live memento, the imaging source
            // type, the beam and BigGrabAction; the reduced area and optional grab settings are
            // forwarded, and the memento string and Memento come back through the out parameters.
            return MementoHelper.GetCurrentMemento(objectModelImageDataSource.ImageSource.Memento, internalDataSource.ImagingSourceType, beam,
                                                   this.BigGrabAction, reducedArea, out mementoAsString, out memento,
                                                   grabSettings, null);
        }

        /// <summary>
        /// Builds a Magnification Calibration property collection for the current beam type. It
        /// returns null when the beam is neither electron nor ion, or when the needed calibration
        /// values are unavailable. Each value is stored as its ToString text with a declared raw
        /// type.
        /// </summary>
        private CustomPropertyCollection GetMagCalCustomPropertiesCollections()
        {
            CustomPropertyCollection calibrationProperties = null;
            var alignmentInterface = Microscope.GetMicroscopeInterface() as IMicroscopeAlignments;
            IMagCalSinglePointCorrections magCalSinglePointCorrections =
                alignmentInterface.Alignments.ElectronOpticsAlignment.MagCalSinglePointCorrections;
            // The electron corrections are fetched above for every beam type, but only this branch
            // reads them.
            if (beam is IElectronBeam)
            {
                if (magCalSinglePointCorrections != null && magCalSinglePointCorrections.Magnification.IsAvailable)
                {
                    calibrationProperties = new CustomPropertyCollection("Magnification Calibration");
                    // IsOn, orthogonality and rotation are optional and added only when available;
                    // magnification X and Y, the magnification index and the align angle are
                    // always added once magnification is available.
                    if (magCalSinglePointCorrections.IsOn.IsAvailable)
                    {
                        calibrationProperties.CustomProperties.Add(
                            new CustomProperty("IsOn",
                                               magCalSinglePointCorrections.IsOn.TargetValue.ToString(),
                                               RawDatatype.Boolean));
                    }
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Magnification.X",
                                                       magCalSinglePointCorrections.Magnification.ActualValue.X.
                                                           ToString(),
                                                       RawDatatype.Float));
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Magnification.Y",
                                                       magCalSinglePointCorrections.Magnification.ActualValue.Y.
                                                           ToString(),
                                                       RawDatatype.Float));
                    if (magCalSinglePointCorrections.Orthogonality.IsAvailable)
                    {
                        calibrationProperties.CustomProperties.Add(
                            new CustomProperty("Orthogonality",
                                               magCalSinglePointCorrections.Orthogonality.ActualValue.ToString(),
                                               RawDatatype.Float));
                    }
                    if (magCalSinglePointCorrections.ScanRotation.IsAvailable)
                    {
                        calibrationProperties.CustomProperties.Add(
                            new CustomProperty("Rotation",
                                               magCalSinglePointCorrections.ScanRotation.ActualValue.ToString(),
                                               RawDatatype.Float));
                    }

                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Magnification Index",
                                       alignmentInterface.Alignments.ElectronOpticsAlignment.MagnificationIndex.TargetValue.ToString(),
                                       RawDatatype.Int32));
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Align Angle",
                                                       alignmentInterface.Alignments.ElectronOpticsAlignment.ScanRotation.TargetValue.ToString(), 
                                                       RawDatatype.Float));
                }
            }
            else if (beam is IIonBeam)
            {
                // The ion branch reads target values for magnification, orthogonality and
                // rotation, but actual values for the magnification index and the align angle.
                var ionAlignments = alignmentInterface.Alignments.IonOpticsAlignments as
                    IonOpticsAlignments;
                // The null-conditional guards against a missing MagCalAlignment. Once MlfCorr is
                // available, orthogonality and rotation are read without their own availability
                // checks.
                if (ionAlignments.MagCalAlignment?.MlfCorr != null &&
                    ionAlignments.MagCalAlignment.MlfCorr.IsAvailable)
                {
                    calibrationProperties = new CustomPropertyCollection("Magnification Calibration");
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Magnification.X",
                                                       ionAlignments.MagCalAlignment.MlfCorr.TargetValue.X.
                                                           ToString(),
                                                       RawDatatype.Float));
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Magnification.Y",
                                                       ionAlignments.MagCalAlignment.MlfCorr.TargetValue.Y.
                                                           ToString(),
                                                         RawDatatype.Float));
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Orthogonality",
                                           ionAlignments.MagCalAlignment.OrthoAngleCorr.TargetValue.ToString(),
                                           RawDatatype.Float));
                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Rotation",
                                           ionAlignments.MagCalAlignment.AlignAngleCorr.TargetValue.ToString(),
                                           RawDatatype.Float));
                    if (ionAlignments.MagnificationFilterIndex != null &&
                        ionAlignments.MagnificationFilterIndex.IsAvailable)
                    {
                        calibrationProperties.CustomProperties.Add(
                            new CustomProperty("Magnification Index",
                                ionAlignments.MagnificationFilterIndex.ActualValue.ToString(),
                                RawDatatype.Int32));
                    }

                    calibrationProperties.CustomProperties.Add(
                        new CustomProperty("Align Angle",
                            ionAlignments.MagCorrAlignment.AlignAngle.ActualValue.ToString(),
                            RawDatatype.Float));
                }
            }
            return calibrationProperties;
        }

        /// <summary>
        /// Replaces the value after every occurrence of keyword with newValue, where a value runs
        /// from the keyword's end to the next CRLF. For keyword Dwell= in Dwell=100 followed by
        /// CRLF, newValue 50 gives Dwell=50. Each occurrence of the keyword needs a CRLF somewhere
        /// after it in the text.
        /// </summary>
        private void AdjustMementoStringValue(StringBuilder builder, string keyword, string newValue)
        {
            var start = 0;

            while (true)
            {
                string mementoString = builder.ToString();
                var index = mementoString.IndexOf(keyword, start);
                if (index < 0)
                {
                    break;
                }

                var valueStart = index + keyword.Length;
                var valueEnd = mementoString.IndexOf("\r\n", index);
                var oldValue = builder.ToString().Substring(valueStart, valueEnd - valueStart);
                builder.Replace(oldValue, newValue, valueStart, oldValue.Length);
                // The search resumes from the line end found in the text before this replacement.
                start = valueEnd;
            }
        }

        /// <summary>
        /// Exports the memento through the private-data parser with no user memento; the argument
        /// must be the COM Memento type, otherwise the cast throws InvalidCastException.
        /// </summary>
        protected string ConvertMementoToString(IMemento memento)
        {
            UserMemento userMemento = null;
            return new xTPrivateDataParserClass().ExportPrivateData((Rendario.XT.Instrument.gen.Memento)memento, userMemento);
        }

        /// <summary>
        /// Like ConvertMementoToString, but when the detector manager is a DetectorManager it also
        /// passes the active beam's databar configurator and user memento for the given beam type;
        /// otherwise both are passed as null.
        /// </summary>
        protected string ConvertMementoToStringEx(IMemento memento, BeamType beamType)
        {
            var dmanager = Microscope.GetMicroscopeInterface().Imaging.DetectorManager as DetectorManager;

            Configurator configurator = null;
            UserMemento userMemento = null;
            if (dmanager != null)
            {
                IDualBeamDataSource dataSource = dmanager.GetDualBeamDataSource(beamType);
                configurator = dataSource.ActiveBeam.DatabarConfigurator;
                userMemento = dataSource.ActiveBeam.UserMemento;
            }
            return new xTPrivateDataParserClass().ExportPrivateDataEx((Rendario.XT.Instrument.gen.Memento)memento, userMemento, configurator);
        }

        /// <summary>
        /// Big-snapshot grab that returns a bitmap. Preparation applies a clone of the current scan
        /// settings with 8-bit depth, filter off, TV mode and the requested frames, interlacing,
        /// line integration and dwell; any preparation error is wrapped in SALImagingException. The
        /// grab can lock the session, then the saved settings are restored and the source's LUT is
        /// applied to the 8-bit pixels.
        /// </summary>
        public IAdornedBitmapSource GrabBigAdornedBitmapSource(ImageGrabSettings grabSettings)
        {
            // Data source indices above 8 are refused before any scan setting is changed.
            if (internalDataSource.DataSourceIndex > 8)
            {
                throw new SALImagingException("BigSnapshot not supported for this datasource");
            }

            IAdornedBitmapSource rendarioAdImage;
            ScanSettings tmpScanSettings;

            try
            {
                ThrowIfBigGrabConditionsInvalid(grabSettings);

                // Set scan options to initialize ScanEngine
                ForceCorrectScanMode();

                // The unmodified settings are kept in tmpScanSettings for restoring after the
                // grab; only the clone is edited and applied.
                tmpScanSettings = internalDataSource.ReadCurrentScanSettings();
                var newSettings = (ScanSettings)tmpScanSettings.Clone();
                newSettings.ColorDepth = (int)ImageBits.Eight;
                newSettings.Filter = FilterType.Off;
                newSettings.NumberOfFrames = grabSettings.NumberOfFrames;
                newSettings.ScanInterlacing = grabSettings.ScanInterlacing;
                newSettings.LineIntegration = grabSettings.LineIntegration;
                newSettings.DwellTime = grabSettings.DwellTime;
                newSettings.ScanMode = ScanMode.TVMode;
                internalDataSource.ApplyCurrentScanSettings(newSettings);
            }
            catch (Exception e)
            {
                var dse = new SALImagingException("Error while preparing to grab big image: " + e.Message, e);
                SalLogger.LogException(dse, "");
                throw dse;
            }

            var bLockSession = grabSettings.LockSessionWhenAcquiringBigSnapshot;
            // Starts false and becomes true only after LockSession returns, so if LockSession
            // itself throws, the finally block does not try to unlock.
            var lockAcquired = false;
            // Acquire image using double buffer grab from ScanEngine
            try
            {
                if (bLockSession && !Microscope.GetConnectionInterface().IsLocked)
                {
                    Microscope.GetConnectionInterface().LockSession();
                    lockAcquired = true;
                }

                // Grab the image
                rendarioAdImage = BigGrabAction.GrabBigSnapshotAdornedBitmap(grabSettings, internalDataSource.SessionInformation.ObjectModel);

                // Set scan options to initialize ScanEngine to old value
                tmpScanSettings.ColorDepth = (int)ImageBits.Eight;
                // The saved settings are re-applied with their depth forced to 8, so an engine
                // that ran at another depth before the grab ends at 8-bit.
                internalDataSource.ApplyCurrentScanSettings(tmpScanSettings);

                // A LUT that is not the default preset is baked into the pixels through a
                // 256-entry byte table; a default preset leaves the pixels as grabbed.
                var lut = new Lut(objectModelImageDataSource.DataSource.LUT);
                if (!lut.IsDefaultPreset)
                {
                    ApplyLutToImage(rendarioAdImage, lut, 255);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                var salex = new SALImagingException("Cannot grab big image.  The error that occurred was: " + ex.Message, ex);
                SalLogger.LogException(salex, "");
                throw salex;
            }
            finally
            {
                if (bLockSession && lockAcquired)
                {
                    Microscope.GetConnectionInterface().UnlockSession();
                }
            }
            return rendarioAdImage;
        }

        /// <summary>
        /// Raw-image variant of the big grab. Unlike the bitmap variant, it always sets
        /// NumberOfFrames to 1 in the temporary settings, reads the image source's memento after
        /// the grab, and picks a byte or ushort LUT table from the pixel depth.
        /// </summary>
        public RawImage GrabBigImage(ImageGrabSettings grabSettings)
        {
            if (internalDataSource.DataSourceIndex > 8)
            {
                throw new SALImagingException("BigSnapshot not supported for this datasource");
            }

            RawImage rendarioRawImage;
            ScanSettings tmpScanSettings;

            try
            {
                ThrowIfBigGrabConditionsInvalid(grabSettings);

                // Set scan options to initialize ScanEngine
                ForceCorrectScanMode();

                tmpScanSettings = internalDataSource.ReadCurrentScanSettings();
                var newSettings = (ScanSettings)tmpScanSettings.Clone();
                newSettings.ColorDepth = (int)ImageBits.Eight;
                newSettings.Filter = FilterType.Off;
                newSettings.NumberOfFrames = 1;
                newSettings.ScanInterlacing = grabSettings.ScanInterlacing;
                newSettings.LineIntegration = grabSettings.LineIntegration;
                newSettings.DwellTime = grabSettings.DwellTime;
                newSettings.ScanMode = ScanMode.TVMode;
                internalDataSource.ApplyCurrentScanSettings(newSettings);
            }
            catch (Exception e)
            {
                var dse = new SALImagingException("Error while preparing to grab big image: " + e.Message, e);
                SalLogger.LogException(dse, "");
                throw dse;
            }

            var bLockSession = grabSettings.LockSessionWhenAcquiringBigSnapshot;
            // Acquire image using double buffer grab from ScanEngine
            var lockAcquired = false;
            try
            {
                // As in the bitmap variant, the session is locked only if nobody holds the lock
                // yet, and only a lock taken here is released, so a caller's lock stays intact.
                if (bLockSession && !Microscope.GetConnectionInterface().IsLocked)
                {
                    Microscope.GetConnectionInterface().LockSession();
                    lockAcquired = true;
                }

                // Grab the image
                rendarioRawImage = BigGrabAction.GrabBigSnapshot(grabSettings, internalDataSource.SessionInformation.ObjectModel);

                // Make one dummy call on current image to set Memento to last acquisition image, because we must have valid Memento in GetCurrentImageContext implementation.
                IImageSource imageSource = objectModelImageDataSource.ImageSource;
                Rendario.XT.Instrument.gen.Memento originalMemento = imageSource.Memento;
                var memento = new Memento();
                MementoHelper.CreateMementoFromCom(originalMemento.Items, internalDataSource.ImagingSourceType, out memento);
                // The Memento built here is not returned. GC.KeepAlive keeps the COM memento and
                // image source reachable until CreateMementoFromCom has finished reading their
                // items.
                GC.KeepAlive(originalMemento);
                GC.KeepAlive(imageSource);

                // Set scan options to initialize ScanEngine to old value
                tmpScanSettings.ColorDepth = (int)ImageBits.Eight;
                internalDataSource.ApplyCurrentScanSettings(tmpScanSettings);
                var lut = new Lut(objectModelImageDataSource.DataSource.LUT);
                if (!lut.IsDefaultPreset)
                {
                    // Bits/8 selects the table: 8-bit images use 256 byte entries and 16-bit
                    // images use 65536 ushort entries; any other byte width leaves the pixels as
                    // grabbed.
                    var bytesPerPixel = (rendarioRawImage.Descriptor.Bits / 8);
                    switch (bytesPerPixel)
                    {
                        case 1:
                            ApplyLutToImage<byte>(rendarioRawImage, lut, byte.MaxValue);
                            break;
                        case 2:
                            ApplyLutToImage<ushort>(rendarioRawImage, lut, ushort.MaxValue);
                            break;
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                var salex = new SALImagingException("Cannot grab big image.  The error that occurred was: " + ex.Message, ex);
                SalLogger.LogException(salex, "");
                throw salex;
            }
            finally
            {
                if (bLockSession && lockAcquired)
                {
                    Microscope.GetConnectionInterface().UnlockSession();
                }
            }
            return rendarioRawImage;
        }

        /// <summary>
        /// Disk variant of the big grab, with the same preparation, locking and settings restore;
        /// BigGrabAction handles the pixels and no LUT is applied here. A lambda that yields
        /// serialized metadata for the full scan frame is passed in, so the metadata is read
        /// whenever BigGrabAction invokes it.
        /// </summary>
        public void GrabBigDiskImage(ImageGrabSettingsFile grabSettings)
        {
            if (internalDataSource.DataSourceIndex > 8)
            {
                throw new SALImagingException("BigSnapshot not supported for this datasource");
            }

            ScanSettings tmpScanSettings;

            try
            {
                // ImageGrabSettingsFile is accepted where ImageGrabSettings is expected, so the
                // same big-grab validation applies to disk grabs.
                ThrowIfBigGrabConditionsInvalid(grabSettings);
                // Set scan options to initialize ScanEngine
                ForceCorrectScanMode();

                tmpScanSettings = internalDataSource.ReadCurrentScanSettings();
                var newSettings = (ScanSettings)tmpScanSettings.Clone();
                newSettings.ColorDepth = (int)ImageBits.Eight;
                newSettings.Filter = FilterType.Off;
                newSettings.NumberOfFrames = 1;
                newSettings.ScanInterlacing = grabSettings.ScanInterlacing;
                newSettings.LineIntegration = grabSettings.LineIntegration;
                newSettings.DwellTime = grabSettings.DwellTime;
                newSettings.ScanMode = ScanMode.TVMode;
                internalDataSource.ApplyCurrentScanSettings(newSettings);
            }
            catch (Exception e)
            {
                var dse = new SALImagingException("Error while preparing to grab big image: " + e.Message, e);
                SalLogger.LogException(dse, "");
                throw dse;
            }

            var bLockSession = grabSettings.LockSessionWhenAcquiringBigSnapshot;
            // Acquire image using double buffer grab from ScanEngine
            var lockAcquired = false;
            try
            {
                if (bLockSession && !Microscope.GetConnectionInterface().IsLocked)
                {
                    Microscope.GetConnectionInterface().LockSession();
                    lockAcquired = true;
                }

                // Grab the image and memento
                Func<string> getMementoAction = () =>
                {
                    // Reads the image source's memento at the time the lambda runs; the Memento
                    // built from it is discarded, and only the serialized quantified metadata is
                    // returned.
                    var localMemento = objectModelImageDataSource.ImageSource.Memento;
                    var memento = new Memento();
                    MementoHelper.CreateMementoFromCom(localMemento.Items, internalDataSource.ImagingSourceType, out memento);
                    string dummy;
                    Memento dummyMemento;
                    var metadata = GetCurrentMemento(out dummy, out dummyMemento,
                        new Rectangle(0, 0, grabSettings.ScanResolution.Width,
                            grabSettings.ScanResolution.Height),
                        grabSettings);
                    return metadata.Serialize();
                };
                BigGrabAction.GrabBigDiskSnapshot(grabSettings, internalDataSource.SessionInformation.ObjectModel, getMementoAction);


                // Set scan options to initialize ScanEngine to old value
                tmpScanSettings.ColorDepth = (int)ImageBits.Eight;
                internalDataSource.ApplyCurrentScanSettings(tmpScanSettings);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                var salex = new SALImagingException("Cannot grab big image.  The error that occurred was: " + ex.Message, ex);
                SalLogger.LogException(salex, "");
                throw salex;
            }
            finally
            {
                if (bLockSession && lockAcquired)
                {
                    Microscope.GetConnectionInterface().UnlockSession();
                }
            }
        }

        /// <summary>
        /// Builds a range-sized table that maps each input level through gamma, then gain around
        /// the midpoint, then offset, clamped to 0..range-1. With range 256, centre 128, gamma 1,
        /// gain 2 and offset 0, input 200 gives (200-128)·2+128 = 272, clamped to 255, and input
        /// 100 gives 72.
        /// </summary>
        private static T[] PrepareLookupTable<T>(ILut lut, int range) where T : IConvertible
        {
            var table = new T[range];

            // range / 2 is integer division done before the float conversion; for the ranges
            // passed here, 256 and 65536, the result is exactly 128 or 32768.
            float centerPoint = range / 2; // between two values

            for (var i = 0; i < range; ++i)
            {
                double calculation = (range * Math.Pow((double)i / range, lut.DigitalGamma) - centerPoint) *
                                     lut.DigitalGain + centerPoint
                                     + lut.DigitalOffset;
                double valueToUse = Math.Min(range - 1, Math.Max(0, calculation));
                // Convert.ChangeType rounds the double to the nearest integer for byte and ushort,
                // and the clamp above keeps the value within the type's range.
                table[i] = (T)Convert.ChangeType(valueToUse, typeof(T));
            }

            return table;
        }

        /// <summary>
        /// Rewrites every pixel in place through the table, in parallel. Partitioner.Create(0,
        /// size) splits the pixel range into chunks, and each chunk walks its own pointer from the
        /// buffer start at Descriptor.Offset. The dynamic cast reads a pixel as an int to index the
        /// table, and maxValue+1 entries cover every byte or ushort value.
        /// </summary>
        private static unsafe void ApplyLutToImage<T>(RawImage rawImage, ILut lut, int maxValue) where T : unmanaged, IConvertible
        {
            var table = PrepareLookupTable<T>(lut, maxValue + 1);

            // The pixels are treated as contiguous, width × height elements of T starting at the
            // descriptor offset.
            int size = rawImage.Size.Width * rawImage.Size.Height;

            using (var writeAccessor = rawImage.GetWriteAccess<T>())
            {
                T* src = (T*)writeAccessor.Ptr(rawImage.Descriptor.Offset);
                Parallel.ForEach(Partitioner.Create(0, size), range =>
                {
                    T* s = src + range.Item1;
                    for (var position = range.Item1; position < range.Item2; position++)
                    {
                        int value = (int)(dynamic)(*s);
                        *s = table[value];
                        s++;
                    }
                });
                // Keeps the write accessor reachable until every parallel write through its raw
                // pointer has finished.
                GC.KeepAlive(writeAccessor);
            }
        }

        /// <summary>
        /// Bitmap variant that works on the PixelData array directly, chunked in parallel like the
        /// raw version; with maxValue 255, each byte value is a valid index into the 256-entry
        /// table.
        /// </summary>
        private static void ApplyLutToImage(IAdornedBitmapSource image, ILut lut, int maxValue)
        {
            var table = PrepareLookupTable<byte>(lut, maxValue + 1);

            int size = image.PixelData.Length;
            Parallel.ForEach(Partitioner.Create(0, size), range =>
            {
                for (var position = range.Item1; position < range.Item2; position++)
                {
                    image.PixelData[position] = table[image.PixelData[position]];
                }
            });
        }
    }
}
