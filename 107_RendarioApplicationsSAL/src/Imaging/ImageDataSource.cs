/*
 * Simulates an imaging data source for one beam type: images come from DataSimulation's electron
 * image rather than from a detector, and most scan, filter and acquisition calls only update
 * fields of this object. GrabImage copies the grab settings into the shared scanSettings and sets
 * settingsSet. That flag later decides whether GetImage runs its timing check and whether
 * GetImageCopy reuses the stored settings. The Apply*ScanSettings methods go through one of two
 * helpers. SetScanSettings updates scanSettings and parts of the beam; SetScanSettingsAndMode
 * writes only to the beam; both also store the dwell time in DataSimulation's electron-beam entry.
 * Acquisition state is one field, moved between StreamingImage and Idle and read back by GetState.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Common;
using Common.Imaging;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Imaging.Interfaces;
using Rendario.Common.Metadata;
using Rendario.Imaging;
using Rendario.ImageProcessing;
using Rendario.ImageProcessing.Interface.Raw.Enums;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// xTOffline implementation of the ImageDataSource interface.
    /// </summary>
    internal class ImageDataSource : IImageDataSource, IImageDataSourceInColumn
    {
        /// <summary>
        /// Each acquisition object is built once in the constructor for this source's beam type and
        /// is not reassigned afterwards.
        /// </summary>
        public IBitmapAcquisition BitmapAcquisition { get; private set; }
        public IAdornedImageAcquisition AdornedImageAcquisition { get; private set; }
        public IAdornedBitmapSourceAcquisition AdornedBitmapSourceAcquisition { get; private set; }
        public IAdornedImageStreamAcquisition AdornedImageStreamAcquisition { get; private set; }
        

        private const string grabFrameObjectModelName = "GrabFrame";
        private Rendario.Imaging.RawImage rendarioElectronRawImage = new Rendario.Imaging.RawImage(DataSimulation.GetElectronImage());

        private const int maxImageSizeServer = 4096;
        
        /// <summary>
        /// Fixed at construction; it selects the beam from the beams group and the initial dwell
        /// time, and is passed to the acquisition objects and to DataSimulation.GetAdornedImage.
        /// </summary>
        private readonly BeamType imagingSourceType;
        private readonly ISessionInformation sessionInformation;
        /// <summary>
        /// Holds the enum's default value until StartAcquiring, StopAcquiring or CompleteFrame
        /// assigns it.
        /// </summary>
        private ImageDataSourceState currentState;

        /// <summary>
        /// Looked up once by beam type; the apply methods write resolution, mode, dwell time and
        /// scan strategy values into its Scanning part.
        /// </summary>
        protected readonly Beams.IBeam beam;

        /// <summary>
        /// The one settings value that every Read*ScanSettings method returns; it is written by
        /// GrabImage and SetScanSettings, but not by SetScanSettingsAndMode.
        /// </summary>
        private ScanSettings scanSettings;
        /// <summary>
        /// Becomes true only in GrabImage and is never reset; while true, GetImage enforces its
        /// timing limit and GetImageCopy reuses scanSettings.
        /// </summary>
        private bool settingsSet;

        /// <summary>
        /// Read by GetFilterSetting and by GetImage for the FilterFrameCount metadata;
        /// SetFilterSetting stores any count here, zero or negative included.
        /// </summary>
        private int filterTypeAverageFrames;
        private int filterTypeIntegrateFrames;
        private FilterType currentFilter;

        /// <summary>
        /// Starts as an empty Rect and changes only in SetScanSettings when the passed settings
        /// have ScanMode ReducedArea; ReadReducedAreaScanSettings copies it into scanSettings.
        /// </summary>
        private System.Windows.Rect reducedArea;

        /// <summary>
        /// Adding or removing a handler does nothing, so handlers attached here are never called;
        /// state is only observable through GetState.
        /// </summary>
        public event System.EventHandler<EventArgs<ImageDataSourceState>> StateChanged {add{} remove{}}
        /// <summary>
        /// Raised only through OnLiveImageUpdate.
        /// </summary>
        public event System.EventHandler<LiveImageUpdateEventArgs> LiveImageUpdate;
        public event System.EventHandler<AttachedDetectorEventArgs> AttachedDetectorChanged;

        internal ImageDataSource(ISessionInformation sessionInfo, BeamType imagingSourceType, string imageSourceObjectModelObjectName, IBeams beamsFunctionGroup)
        {
            this.imagingSourceType = imagingSourceType;
            // Must run before the ScanSettings initializer below, which reads the initial
            // resolution from this beam's Scanning.Resolution.
            beam = beamsFunctionGroup[imagingSourceType];

            filterTypeAverageFrames = 1;                //default average filter - setting is 1 frame
            filterTypeIntegrateFrames = 2;              //default integrate filter - setting is 2 frames
            currentFilter = FilterType.FR_AVERAGE;      //default current filter is average filter
            reducedArea = new System.Windows.Rect();

            this.scanSettings = new ScanSettings()
            {
                ScanResolution = new ScanResolution(beam.Scanning.Resolution.Width, beam.Scanning.Resolution.Height),
                DwellTime = DataSimulation.DwellTimes[imagingSourceType],
            };
            settingsSet = false;
            this.BitmapAcquisition = new ImageAcquisitionBitmap(imagingSourceType);
            this.AdornedImageAcquisition = new ImageAcquisitionAdornedImage(imagingSourceType);
            this.AdornedBitmapSourceAcquisition = new ImageAcquisitionAdornedBitmapSource(imagingSourceType);
            this.AdornedImageStreamAcquisition = new ImageAcquisitionAdornedImageStreamSource(imagingSourceType);
            this.sessionInformation = sessionInfo;
            this.MixParameters = new MixParameters();
            this.LUT = SalLogger.Create<Lut, ILut>();
        }

        #region IStreamImageDataSource interface
        #region Scan Parameters

        /// <summary>
        /// Each get returns a newly constructed default ScanSettings and the setter discards its
        /// value, so this property never reflects scanSettings; ReadCurrentScanSettings returns the
        /// stored values.
        /// </summary>
        public ScanSettings CurrentScanSettings
        {
            get
            {
                return new ScanSettings();
            }
            set {}
        }

        /// <summary>
        /// Same as CurrentScanSettings: a fresh default object on every get, and an ignored setter.
        /// </summary>
        public ScanSettings FullFrameScanSettings
        {
            get { return new ScanSettings(); }
            set {}
        }


        /// <summary>
        /// A fresh default object on every get; assignments are ignored.
        /// </summary>
        public ScanSettings RealTimeMonitorScanSettings
        {
            get { return new ScanSettings(); }
            set {}
        }

        /// <summary>
        /// A fresh default object on every get; assignments are ignored, and the reduced area is
        /// kept in the reducedArea field instead.
        /// </summary>
        public ScanSettings ReducedAreaScanSettings
        {
            get { return new ScanSettings(); }
            set {}
        }

        /// <summary>
        /// Loads a new electron image and crops it to reducedArea's width and height anchored at
        /// the origin; the rectangle's X and Y are ignored. For example, (100, 50, 200, 150) copies
        /// the region (0, 0, 200, 150). val, framecount and timeout do not affect the result, and
        /// the local variable hides the field of the same name.
        /// </summary>
        public RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, int bits, System.Drawing.Rectangle reducedArea)
        {
            Bitmap img = DataSimulation.GetElectronImage();
            RawImage rendarioElectronRawImage = new RawImage(img);
            
            RawImage retImage;
            // mock grab resolution business
            rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Copy(rendarioElectronRawImage,
                new System.Drawing.Rectangle(0, 0, reducedArea.Width, reducedArea.Height));
            // mock different depth and BitDepth.RGB business
            if (bits != rendarioElectronRawImage.Descriptor.Bits)
            {
                // Recoding runs only when the requested depth differs from the cropped image's
                // depth, so a matching request returns the crop unchanged.
                rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Recode(rendarioElectronRawImage,
                    Reformat_Layout.RL_Default, bits, RawImageEncoding.Encoding_default);
            }
            retImage = (rendarioElectronRawImage);

            return retImage;
        }

        /// <summary>
        /// Same crop as the overload with bits, but without recoding, so the result keeps the
        /// source image's bit depth.
        /// </summary>
        public RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, Rectangle reducedArea)
        {
            Bitmap img = DataSimulation.GetElectronImage();
            RawImage rendarioElectronRawImage = new RawImage(img);

            RawImage retImage;
            // mock grab resolution business
            rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Copy(rendarioElectronRawImage,
                new System.Drawing.Rectangle(0, 0, reducedArea.Width, reducedArea.Height));

            retImage = (rendarioElectronRawImage);

            return retImage;
        }


        #endregion Scan Parameters

        public void RestartScan() { }

        #region Buttons

        /// <summary>
        /// Sets Idle directly, with the same effect on state as StopAcquiring.
        /// </summary>
        public void CompleteFrame()
        {
            currentState = ImageDataSourceState.Idle;
        }
        #endregion Buttons

        #endregion IStreamImageDataSource interface

        #region ITrackableImageDataSource interface

        /// <summary>
        /// The parameter hides the scanSettings field and is not applied; the only effect is the
        /// state change to StreamingImage.
        /// </summary>
        public void StartAcquiring(ScanSettings scanSettings)
        {
            try
            {
                currentState = ImageDataSourceState.StreamingImage;
            }
            catch (System.Exception e)
            {
                // This wrap, log and rethrow pattern recurs through the class: callers receive a
                // SALImagingException built with the original exception passed in.
                var newExp = new SALImagingException("Cannot start acquiring", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        public void SetActiveInQuad() { }
        
        /// <summary>
        /// The resolution, frame count and dwell time are stored before the image is produced, and
        /// settingsSet is raised. Later GetImage timing checks and GetImageCopy calls therefore use
        /// the values from the most recent grab.
        /// </summary>
        public AdornedImage GrabImage(ImageGrabSettings grabSettings)
        {
            try
            {
                scanSettings.ScanResolution = grabSettings.ScanResolution;
                scanSettings.NumberOfFrames = grabSettings.NumberOfFrames;
                scanSettings.DwellTime = grabSettings.DwellTime;
                settingsSet = true;

                var img = DataSimulation.GetAdornedImage(imagingSourceType, grabSettings);
                return img;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot grab image", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Delegates to GrabImage, so it has the same side effects on scanSettings and settingsSet.
        /// </summary>
        public Rendario.Imaging.AdornedImage GrabBigImage(ImageGrabSettings grabSettings)
        {
            // In xTO, we just always return regular images since none are too big...
            return GrabImage(grabSettings);
        }

        public void GrabDiskImage(ImageGrabSettingsFile grabSettings)
        {

        }

        /// <summary>
        /// Same state change as the overload that takes ScanSettings.
        /// </summary>
        public void StartAcquiring()
        {
            try
            {
                currentState = ImageDataSourceState.StreamingImage;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot start acquiring", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        public void StopAcquiring()
        {
            try
            {
                currentState = ImageDataSourceState.Idle;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot stop acquiring", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Only StartAcquiring, StopAcquiring and CompleteFrame change the value returned here.
        /// </summary>
        public ImageDataSourceState GetState()
        {
            try
            {
                return currentState;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot get ImageDataSource state", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        
        /// <summary>
        /// Always reads 0 and ignores assignments; the same holds for Offset below.
        /// </summary>
        public double Gain 
        { 
            get { return 0; } 
            set {}
        }

        public double Offset
        {
            get { return 0; }
            set {}
        }

        /// <summary>
        /// Accepts any value; GetImage and GetFilterSetting treat anything other than FR_AVERAGE
        /// and FR_INTEGRATE as one frame.
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return currentFilter;
            }
            set
            {
                currentFilter = value;
            }
        }

        /// <summary>
        /// With the constructor defaults, FR_AVERAGE gives 1, FR_INTEGRATE gives 2, and any other
        /// filter type falls through to 1.
        /// </summary>
        public int GetFilterSetting(FilterType ft)
        {
            switch (ft)
            {
                case FilterType.FR_AVERAGE:
                    return filterTypeAverageFrames;
                case FilterType.FR_INTEGRATE:
                    return filterTypeIntegrateFrames;
            }
            return 1;
        }

        /// <summary>
        /// Counts for other filter types are dropped without error, and no range check is made; an
        /// integrate count of 0 stored here later makes GetImage throw when FR_INTEGRATE is the
        /// current filter.
        /// </summary>
        public void SetFilterSetting(FilterType ft, int count)
        {
            switch (ft)
            {
                case FilterType.FR_AVERAGE:
                    filterTypeAverageFrames = count;
                    break;
                case FilterType.FR_INTEGRATE:
                    filterTypeIntegrateFrames = count;
                    break;
            }
        }

        public void RestartFilter() {}

        /// <summary>
        /// Writes the requested mode to the beam first, then passes the beam's mode back to
        /// SetScanSettings, which stores the rest in scanSettings and the beam.
        /// </summary>
        public void ApplyCurrentScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                beam.Scanning.ScanMode.Mode = settingsToApply.ScanMode;
                SetScanSettings(beam.Scanning.ScanMode.Mode, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply current scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Unlike ApplyCurrentScanSettings, this does not change the beam's scan mode, and
        /// scanSettings.ScanMode takes the value from settingsToApply rather than FullFrame.
        /// </summary>
        public void ApplyFullFrameScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettings(ScanMode.FullFrame, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply full frame scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Writes to the beam only, switching it to FullFrame; scanSettings is not updated, so
        /// ReadFullFrameScanSettings does not show these values.
        /// </summary>
        public void ApplyFullFrameScanSettingsAndMode(FullFrameScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.FullFrame, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply full frame scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Goes through SetScanSettings, so the beam's mode is left as it was and scanSettings
        /// takes the mode carried by settingsToApply.
        /// </summary>
        public void ApplyRealTimeMonitorScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettings(ScanMode.UserDefinedRealTime, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply realtime monitor scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// SetScanSettingsAndMode skips the mode write for UserDefinedRealTime, so the beam keeps
        /// its previous mode and only dwell time, resolution, color depth and strategy values
        /// change.
        /// </summary>
        public void ApplyRealTimeMonitorScanSettingsAndMode(RealTimeMonitorScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.UserDefinedRealTime, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply realtime monitor scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// reducedArea is updated only if settingsToApply.ScanMode is ReducedArea; the mode named
        /// by this method does not decide it.
        /// </summary>
        public void ApplyReducedAreaScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettings(ScanMode.ReducedArea, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply reduced area scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Switches the beam to ReducedArea and passes the area to the beam; the reducedArea field
        /// and scanSettings stay unchanged.
        /// </summary>
        public void ApplyReducedAreaScanSettingsAndMode(ReducedAreaScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.ReducedArea, settingsToApply);
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot apply reduced area scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// All four Read methods return the same stored scanSettings whichever mode they name, so
        /// settings applied for one mode show up in every read.
        /// </summary>
        public ScanSettings ReadCurrentScanSettings()
        {
            try
            {
                return scanSettings;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot read current scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        public ScanSettings ReadFullFrameScanSettings()
        {
            try
            {
                return scanSettings;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot read full frame scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
            
        }

        public ScanSettings ReadRealTimeMonitorScanSettings()
        {
            try
            {
                return scanSettings;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot read realtime monitor scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }

        /// <summary>
        /// Copying reducedArea into scanSettings here persists, so later reads through the other
        /// Read methods also carry this area.
        /// </summary>
        public ScanSettings ReadReducedAreaScanSettings()
        {
            try
            {
                scanSettings.ReducedArea = reducedArea;
                return scanSettings;
            }
            catch (System.Exception e)
            {
                var newExp = new SALImagingException("Cannot read reduced area scan settings.", e);
                SalLogger.LogException(newExp, "");
                throw newExp;
            }
        }
        
        /// <summary>
        /// Ignores all arguments. It wraps a fresh electron image with a freshly deserialized
        /// memento and does no bit conversion, timing check or filter metadata.
        /// </summary>
        public AdornedImage GetImage(GetImageValidation val, int framecount, double timeout, int bits)
        {
            var img = new AdornedImage(new RawImage(DataSimulation.GetElectronImage()), GetDummyMemento()) { IsValidRendarioImage = true };
            return img;
        }

        /// <summary>
        /// Chooses a frame count from the current filter, rejects a zero integrate count, checks
        /// scan time against the timeout once a grab has happened, and returns the electron image
        /// with FilterFrameCount metadata.
        /// </summary>
        public AdornedImage GetImage(GetImageValidation val, int framecount, double timeout)
        {
            var img = DataSimulation.GetElectronImage();
            // For example, FR_INTEGRATE with the default count 2 yields 2, and any filter other
            // than average or integrate yields 1.
            var filterCount =  (currentFilter == FilterType.FR_AVERAGE) ? filterTypeAverageFrames :
                    ((currentFilter == FilterType.FR_INTEGRATE) ? filterTypeIntegrateFrames : 1);

            // Only a zero integrate count is rejected; an average count of 0 passes and is written
            // to the metadata as 0.
            if ((int)filterCount == 0 && currentFilter == FilterType.FR_INTEGRATE)
            {
                throw new SALImagingException();
                // Cannot use zero frames for integration
            }

            // Multiplies (dwell + 1e-6) by the pixel count and the caller's framecount. For
            // example, Value 1e-6 at 1024×768 with framecount 1 gives 2e-6 × 786432 ≈ 1.573. A
            // timeout of 0.78 then throws, since 1.573 ≥ 1.56, while 0.79 passes.
            var timePerFrame = (scanSettings.DwellTime.Value + 1e-6)*
                               scanSettings.ScanResolution.Height*scanSettings.ScanResolution.Width*framecount;

            // Before any GrabImage call the timing limit is skipped entirely.
            if (settingsSet)
            {
                if (timePerFrame >= timeout*2)
                {
                    throw new SALImagingException();
                    // Takes too long to scan a frame
                }
            }
  
            // Metadata is created here because the following statement writes FilterFrameCount
            // through it.
            var retImg = new AdornedImage(new RawImage(img), GetDummyMemento())
            {
                IsValidRendarioImage = true,
                Metadata = new MetadataQuantified()
            };

           
            retImg.Metadata.BinaryResult.FilterFrameCount = (int) filterCount;
           
            return retImg;
        }

        /// <summary>
        /// Before any grab, the settings come from the electron image's own size, with a 300 ns
        /// dwell and one frame. Because GrabImage then sets settingsSet, every later call reuses
        /// the stored settings instead.
        /// </summary>
        public AdornedImage GetImageCopy()
        {
            ImageGrabSettings imageGrabSettings;
            if (settingsSet)
            {
                imageGrabSettings = new ImageGrabSettings(scanSettings.ScanResolution,
                    scanSettings.DwellTime, scanSettings.NumberOfFrames);
            }
            else
            {
                var img = DataSimulation.GetElectronImage();
                imageGrabSettings = new ImageGrabSettings(new ScanResolution(img.Width, img.Height), new Time(300, SIPrefix.nano), 1);
            }
            return GrabImage(imageGrabSettings);
        }

        /// <summary>
        /// The crop size comes from scanSettings, that is from the last grab, the last
        /// SetScanSettings call, or the beam's resolution at construction; it is recoded only when
        /// bits differs from the image's depth.
        /// </summary>
        public RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, int bits)
        {
            Bitmap img = DataSimulation.GetElectronImage();
            RawImage rendarioElectronRawImage = new RawImage(img);

            RawImage retImage;
            // mock grab resolution business
            rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Copy(rendarioElectronRawImage,
                new System.Drawing.Rectangle(0, 0, scanSettings.ScanResolution.Width, scanSettings.ScanResolution.Height));
            // mock different depth and BitDepth.RGB business
            if (bits != rendarioElectronRawImage.Descriptor.Bits)
            {
                rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Recode(rendarioElectronRawImage,
                    Reformat_Layout.RL_Default, bits, RawImageEncoding.Encoding_default);
            }
            retImage = (rendarioElectronRawImage);

            return retImage;
        }

        /// <summary>
        /// Same crop to the stored scan resolution as the overload with bits, without recoding.
        /// </summary>
        public RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout)
        {
            Bitmap img = DataSimulation.GetElectronImage();
            RawImage rendarioElectronRawImage = new RawImage(img);

            RawImage retImage;
            // mock grab resolution business
            rendarioElectronRawImage = ImgProc.GetIRawImageProcessing().Conversions.Copy(rendarioElectronRawImage,
                new System.Drawing.Rectangle(0, 0, scanSettings.ScanResolution.Width, scanSettings.ScanResolution.Height));

            retImage = (rendarioElectronRawImage);

            return retImage;
        }

        /// <summary>
        /// Each call deserializes and returns a new Memento.
        /// </summary>
        public Memento GetMemento()
        {
            return GetDummyMemento();
        }
        #endregion ITrackableImageDataSource interface


        /// <summary>
        /// Returns the stored resource string as it is; the resource is read before the try block.
        /// </summary>
        public string GetMementoToString()
        {
            var mementoAsString = Resource.MementoAsStringForINI;
            try
            {
                return mementoAsString;
            }
            catch (Exception e)
            {
                throw new Infrastructure.SALException("Failed in 'ConvertMementoToImageString', Error: " + e.Message);
            }
        }

        public IMixParameters MixParameters { get; private set; }

        public ILut LUT { get; private set; }

        #region GetImageSource

        /// <summary>
        /// Returns a new plain object on every call.
        /// </summary>
        public object GetImageSource()
        {
            return new object();
        }

        #endregion GetImageSource



        public BeamType GetImagingSourceType()
        {
            return imagingSourceType;
        }


        #region LookUpTable related

        /// <summary>
        /// The brightness, contrast and gamma getters all return the constant 0.0.
        /// </summary>
        public double GetDigitalBrightness()
        {
            return 0.0;
        }

        public double GetDigitalContrast()
        {
            return 0.0;
        }

        public double GetDigitalGamma()
        {
            return 0.0;
        }

        #endregion LookUpTable related

        #region IRtmPatternAcquisition related
        /// <summary>
        /// Returns null here; because it is virtual, a derived class can supply an acquisition, so
        /// callers need to handle null.
        /// </summary>
        public virtual IRtmPatternAcquisition GetRtmPatternAcquisition()
        {
            return null;
        }
        #endregion 

        /// <summary>
        /// Copying the delegate to a local first keeps a handler removed between the null check and
        /// the call from causing a NullReferenceException.
        /// </summary>
        protected void OnLiveImageUpdate(LiveImageUpdateEventArgs args)
        {
            var tempEvent = LiveImageUpdate;
            if (tempEvent != null)
            {
                tempEvent(this, args);
            }
        }
        
        /// <summary>
        /// Decodes the Base64 resource and deserializes it as a MementoItemCollection with a new
        /// XmlSerializer and stream on each call. Invalid Base64 makes Convert.FromBase64String
        /// throw FormatException.
        /// </summary>
        private Memento GetDummyMemento()
        {
            string mementoAsString = Resource.MementoString;

            XmlSerializer serializer = new XmlSerializer(typeof(MementoItemCollection));
            var stream = new MemoryStream(Convert.FromBase64String(mementoAsString));
            var memento = new Memento((MementoItemCollection)serializer.Deserialize(stream));
            return memento;
        }

        /// <summary>
        /// The scanmode argument is not read. The reduced-area check uses settings.ScanMode, so
        /// settings whose ScanMode is FullFrame leave reducedArea unchanged even when they arrive
        /// through ApplyReducedAreaScanSettings.
        /// </summary>
        private void SetScanSettings(ScanMode scanmode, ScanSettings settings)
        {
            // Set Reduced Area if Reduced Area scanMode is selected.
            // Bug 1616291: Calls to change the ReducedArea if scan mode is not equal to
            // ScanMode.ReducedArea.
            if (settings.ScanMode == ScanMode.ReducedArea)
            {
                this.reducedArea = settings.ReducedArea;
            }

            scanSettings.DwellTime = settings.DwellTime;
            scanSettings.ScanResolution = settings.ScanResolution;
            // Resolution is written both to the stored settings and to the beam, whereas dwell
            // time, color depth and mode go only into scanSettings.
            beam.Scanning.Resolution = settings.ScanResolution;
            scanSettings.ColorDepth = settings.ColorDepth;
            scanSettings.ScanMode = settings.ScanMode;

            // Line integration and interlacing values are written only where the beam reports them
            // available; otherwise they are dropped.
            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable)
            {
                beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue = settings.LineIntegration;
            }
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable)
            {
                beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue = settings.ScanInterlacing;
            }

            // also update dwell time in simulator
            DataSimulation.DwellTimes[Rendario.Common.Metadata.BeamType.ElectronBeam] = settings.DwellTime;
        }

        /// <summary>
        /// Writes to the beam only, never to scanSettings or reducedArea, so the Read*ScanSettings
        /// methods keep returning earlier values after this runs.
        /// </summary>
        private void SetScanSettingsAndMode(ScanMode scanMode, ScanSettings settings)
        {
            // Always set the scan mode before dwell time
            if (scanMode != ScanMode.UserDefinedRealTime)
            {
                // Skipped for UserDefinedRealTime, so in that case the beam stays in whatever mode
                // it had.
                beam.Scanning.ScanMode.Mode = scanMode;
            }
            beam.Scanning.DwellTime.ActualValue = settings.DwellTime;
            
            beam.Scanning.Resolution = settings.ScanResolution;

            beam.Scanning.ColorDepth = settings.ColorDepth;

            // Set Reduced Area if Reduced Area scanMode is selected.
            // Bug 1616291: Calls to change the ReducedArea if scan mode is not equal to
            // ScanMode.ReducedArea.
            if (scanMode == ScanMode.ReducedArea)
            {
                // This branch tests the scanMode argument, so ApplyReducedAreaScanSettingsAndMode
                // always passes the area to the beam.
                beam.Scanning.ReducedAreaScanSettings.SetScanArea(settings.ReducedArea);
            }

            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable)
            {
                beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue = settings.LineIntegration;
            }
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable)
            {
                beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue = settings.ScanInterlacing;
            }

            // also update dwell time in simulator
            DataSimulation.DwellTimes[Rendario.Common.Metadata.BeamType.ElectronBeam] = settings.DwellTime;
        }
    }
}
