using System;
using System.Linq;

namespace Rendario.Applications.SAL.Imaging
{
    using Rendario.Applications.SAL.SharedDataTypes;
    using Infrastructure;
    using AdornedImage = Rendario.Imaging.AdornedImage;
    using Beams;
    using System.Drawing;
    using Rendario.XT.Imaging.gen;
    using Rendario.Imaging.gen;
    using RawImage = Rendario.Imaging.RawImage;
    using System.Windows;
    using Rendario.Common.Quantities;
    using Rendario.Common.Metadata;
    //
    // Glue layer between SALCore core imaging classes and XT Image Data Sources (IDS).
    //
    internal abstract class ImageDataSourceBase : IImageDataSource, ICompositeImageEvents
    {
        //To begin with at least, we will have a protected member for direct access to the IDS.
        //This will minimise changes to the code base during conversion to the SAL model.
        protected OMObjectIImageDataSource objectModelImageDataSource;

        /// <summary>
        /// Wraps the data source's CompleteFrame action; CompleteFrame always executes it with
        /// argument 1.
        /// </summary>
        readonly OMObjectCompleteFrameAction objectModelCompleteFrameAction;

        protected IBeam beam;

        /// <summary>
        /// Kept only to pass to SetActiveBeamInQuad, which activates this beam in the named view.
        /// </summary>
        string viewName;

        /// <summary>
        /// Gets the index of the IDS.
        /// </summary>
        /// <value>The index of the IDS.</value>
        internal int DataSourceIndex { get; private set; }

        /// <summary>
        /// Gets the beam type of this image data source.  This is assigned in
        /// <see cref="ImageDataSourceBase(ISessionInformation, BeamType, string, IBeam, string, int, ISALConfiguration)"/>.
        /// </summary>
        protected internal BeamType ImagingSourceType { get; protected set; }

        protected internal ISessionInformation SessionInformation { get; protected set; }

        public IBitmapAcquisition BitmapAcquisition { get; protected set; }

        public IAdornedImageAcquisition AdornedImageAcquisition { get; protected set; }

        public IAdornedBitmapSourceAcquisition AdornedBitmapSourceAcquisition { get; protected set; }

        public IAdornedImageStreamAcquisition AdornedImageStreamAcquisition { get; protected set; }

        protected internal ImageDataSourceBase()
        {
        }

        /// <summary>
        /// Construct an instance of ImageDataSource
        /// </summary>
        internal ImageDataSourceBase(ISessionInformation sessionInfo, BeamType imagingSourceType,
            string imageSourceObjectModelObjectName, IBeam dataSourceBeam, string viewName, int dataSourceIndex,
            ISALConfiguration configuration)
        {
            // Fields are assigned before the acquisition objects are built because those objects
            // receive this instance and may read them.
            ImagingSourceType = imagingSourceType;
            beam = dataSourceBeam;
            this.viewName = viewName;
            SessionInformation = sessionInfo;
            DataSourceIndex = dataSourceIndex;

            // Both object model wrappers are addressed by the same object name; the frame action
            // adds the ".CompleteFrame" suffix.
            objectModelImageDataSource = new OMObjectIImageDataSource(sessionInfo, imageSourceObjectModelObjectName);
            objectModelCompleteFrameAction = new OMObjectCompleteFrameAction(sessionInfo, imageSourceObjectModelObjectName + ".CompleteFrame");

            // The four acquisition front ends share the same session, beam, data source wrapper
            // and configuration, so settings made through one are seen by the others.
            BitmapAcquisition = new ImageAcquisitionBitmap(sessionInfo, this, dataSourceBeam,
                objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);

            AdornedImageAcquisition = new ImageAcquisitionAdornedImage(sessionInfo, this, dataSourceBeam,
                objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);

            AdornedBitmapSourceAcquisition = new ImageAcquisitionAdornedBitmapSource(sessionInfo, this, dataSourceBeam,
                objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);

            AdornedImageStreamAcquisition = new ImageAcquisitionAdornedImageStreamSource(sessionInfo, this, dataSourceBeam,
                objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);            

            // Only data sources 3, 4, 7 and 8 get mix parameters; for any other index
            // MixParameters stays null and callers must check for it.
            if (dataSourceIndex == 3 || dataSourceIndex == 4 || dataSourceIndex == 7 || dataSourceIndex == 8)
            {
                // Mix parameters for data sources 3, 4, 7 and 8
                MixParameters = new MixParameters(objectModelImageDataSource.GetMixParameters());
            }

            // Detector Lut 
            LUT = (ILut)SalLogger.Create<Lut, ILut>(DataSource.LUT);
        }

        #region Events

        /// <summary>
        /// StateChanged event, it is triggerd if the <see cref="ImageDataSourceState"/> was changed.
        /// </summary>
        public event EventHandler<EventArgs<ImageDataSourceState>> StateChanged
        {
            // Subscribers are attached straight to the object model's StartAcquiring event, so
            // this class keeps no list of its own and removal must use the same delegate.
            add
            {
                objectModelImageDataSource.StartAcquiring += value;
            }
            remove
            {
                objectModelImageDataSource.StartAcquiring -= value;
            }
        }

        /// <summary>
        /// AttachedDetectorChanged, it is triggered if the detector being used to collect
        /// data has changed.
        /// </summary>
        public event EventHandler<AttachedDetectorEventArgs> AttachedDetectorChanged
        {
            // Forwarded directly to the object model event, like StateChanged.
            add
            {
                objectModelImageDataSource.AttachedDetectorChanged += value;
            }
            remove
            {
                objectModelImageDataSource.AttachedDetectorChanged -= value;
            }
        }

        #endregion

        #region Imaging methods

        [Obsolete("Use AdornedImageAcquisition.AcquireImage instead", false)]
        public virtual AdornedImage GrabImage(ImageGrabSettings grabSettings)
        {
            return AdornedImageAcquisition.AcquireImage(grabSettings);
        }

        public virtual void GrabDiskImage(ImageGrabSettingsFile grabSettings)
        {
            AdornedImageAcquisition.AcquireDiskImage(grabSettings);
        }

        [Obsolete("Use AdornedImageAcquisition.AcquireImage instead", false)]
        public AdornedImage GrabBigImage(ImageGrabSettings grabSettings)
        {
            return AdornedImageAcquisition.AcquireImage(grabSettings);
        }

        /// <summary>
        /// SAL exceptions pass through unchanged; any other exception is logged and wrapped in a
        /// SALImagingException, the same pattern used by the methods below.
        /// </summary>
        public virtual void StartAcquiring()
        {
            try
            {
                objectModelImageDataSource.Start();
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot start acquiring", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }


        public void SetActiveInQuad()
        {
            try
            {
                objectModelImageDataSource.SetActiveBeamInQuad(viewName, ImagingSourceType);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot set beam active", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        /// <summary>
        /// Settings are applied before the start so the first frames already use them; if applying
        /// throws, scanning is not started.
        /// </summary>
        public virtual void StartAcquiring(ScanSettings scanSettings)
        {
            ApplyCurrentScanSettings(scanSettings);
            StartAcquiring();
        }

        public virtual void StopAcquiring()
        {
            try
            {
                objectModelImageDataSource.Stop();
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot stop acquiring", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        /// <summary>
        /// Goes through the beam's scanning object, not the data source, so it does not use the
        /// wrapping error handling.
        /// </summary>
        public virtual void RestartScan()
        {
            beam.Scanning.RestartScan();
        }

        public void CompleteFrame()
        {
            objectModelCompleteFrameAction.Execute(1);
        }

        public virtual ImageDataSourceState GetState()
        {
            try
            {
                return objectModelImageDataSource.GetState();
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot get ImageDataSource state", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }
        #endregion
        #region CurrentScanSettings
        /// <summary>
        /// Apply current ScanSettings Hard Values
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyCurrentScanSettings(ScanSettings settingsToApply)
        {
            // The mode is written first so SetScanSettings receives the mode the beam reports
            // back, which may differ from the requested one if the beam adjusts it.
            try
            {   beam.Scanning.ScanMode.Mode = settingsToApply.ScanMode;

                SetScanSettings(beam.Scanning.ScanMode.Mode, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply current scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }
        #endregion
        #region FullFrameSettings
        /// <summary>
        /// Apply current FullFrameScanSettings Hard Values
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyFullFrameScanSettings(ScanSettings settingsToApply)
        {
            try
            {

                // Unlike the "AndMode" variant this leaves the active scan mode unchanged; only
                // the settings stored for full frame are written.
                SetScanSettings(ScanMode.FullFrame, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply full frame scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }

        /// <summary>
        /// Apply current FullFrameScanSettings Hard Values as well as setting the scan mode
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyFullFrameScanSettingsAndMode(FullFrameScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.FullFrame, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply full frame scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }

        #endregion
        #region RealTimeMonitorSettings
        /// <summary>
        /// Apply current RealTime Monitor ScanSettings Hard Values
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyRealTimeMonitorScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettings(ScanMode.RealTimeMonitor, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply realtime monitor scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }

        /// <summary>
        /// Apply current RealTime Monitor ScanSettings Hard Values as well as setting the scan mode
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyRealTimeMonitorScanSettingsAndMode(RealTimeMonitorScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.RealTimeMonitor, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply realtime monitor scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }


        #endregion
        #region ReducedAreaScanSettings
        /// <summary>
        /// Apply current ReducedAreaScanSettings Hard Values
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyReducedAreaScanSettings(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettings(ScanMode.ReducedArea, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply reduced area scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }

        /// <summary>
        /// Apply current ReducedAreaScanSettings Hard Values, as well as setting the scan mode
        /// </summary>
        /// <param name="settingsToApply"></param>
        public void ApplyReducedAreaScanSettingsAndMode(ScanSettings settingsToApply)
        {
            try
            {
                SetScanSettingsAndMode(ScanMode.ReducedArea, settingsToApply);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot apply reduced area scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }
        #endregion

        #region Reading Current
        /// <summary>
        /// Read Current ScanSettings
        /// </summary>
        /// <returns></returns>
        public ScanSettings ReadCurrentScanSettings()
        {
            try
            {
                // Reads settings for whatever mode the beam is in at call time.
                return GetScanSettings(beam.Scanning.ScanMode.Mode);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot read current scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }
        #endregion
        #region Reading FullFrame
        /// <summary>
        /// Read Full Frame ScanSettings
        /// </summary>
        /// <returns></returns>
        public ScanSettings ReadFullFrameScanSettings()
        {
            try
            {
                return GetScanSettings(ScanMode.FullFrame);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot read full frame scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        /// <summary>
        /// Read Realtime Monitor Scan Settings
        /// </summary>
        /// <returns></returns>
        public ScanSettings ReadRealTimeMonitorScanSettings()
        {
            try
            {
                return GetScanSettings(ScanMode.RealTimeMonitor);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot read realtime monitor scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        #endregion
        #region Reading ReducedArea
        /// <summary>
        /// Read Reduced Area Scan Settings
        /// </summary>
        /// <returns></returns>
        public ScanSettings ReadReducedAreaScanSettings()
        {
            try
            {
                return GetScanSettings(ScanMode.ReducedArea);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot read reduced area scan settings.", ex);
                SalLogger.LogException(error);
                throw error;
            }

        }

        #endregion

        #region Detector Settings
        #region gain
        /// <summary>
        /// Get/Set RawImageDataSource Gain
        /// </summary>
        public virtual double Gain
        {
            get { return objectModelImageDataSource.Gain(); }
            set { objectModelImageDataSource.SetGain(value); }
        }
        #endregion gain
        #region offset
        /// <summary>
        /// Get/Set RawImageDataSource Offset
        /// </summary>
        public virtual double Offset
        {
            get { return objectModelImageDataSource.Offset(); }
            set { objectModelImageDataSource.SetOffset(value); }
        }
        #endregion offset
        #region filter
        /// <summary>
        /// Get/Set Filter type for current scan mode
        /// </summary>
        public virtual FilterType FilterType
        {
            // Filter type is stored per scan mode; reading and writing always target the mode
            // active at the moment of the call, so changing the mode first changes which setting
            // is reached.
            get
            {
                try
                {
                    // Unlike the scan settings methods, every exception here, SAL ones included,
                    // is wrapped again.
                    return objectModelImageDataSource.GetFilterType(beam.Scanning.ScanMode.Mode);
                }
                catch (Exception ex)
                {
                    var error = new SALImagingException("Cannot get filter type.", ex);
                    SalLogger.LogException(error);
                    throw error;
                }
            }
            set
            {
                try
                {
                    objectModelImageDataSource.SetFilterType(beam.Scanning.ScanMode.Mode, value);
                }
                catch (Exception ex)
                {
                    var error = new SALImagingException("Cannot set filter type.", ex);
                    SalLogger.LogException(error);
                    throw error;
                }
            }

        }

        /// <summary>
        /// Get filter setting
        /// </summary>
        /// <param name="ft"></param>
        /// <returns></returns>
        public virtual int GetFilterSetting(FilterType ft)
        {
            try
            {
                // The count returned belongs to the given filter type in the current scan mode.
                return objectModelImageDataSource.GetFilterSetting(beam.Scanning.ScanMode.Mode, ft);
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot get Filter Setting.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        /// <summary>
        /// Set filter setting
        /// </summary>
        /// <param name="ft"></param>
        /// <param name="count"></param>
        public void SetFilterSetting(FilterType ft, int count)
        {
            try
            {
                objectModelImageDataSource.SetFilterSetting(beam.Scanning.ScanMode.Mode, ft, count);
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot set filter setting.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }

        #endregion
        /// <summary>
        /// Restart filter
        /// </summary>
        public virtual void RestartFilter()
        {
            try
            {
                objectModelImageDataSource.RestartFilter();
            }
            catch (Exception ex)
            {
                var error = new SALImagingException("Cannot restart filter.", ex);
                SalLogger.LogException(error);
                throw error;
            }
        }
        #endregion
        #region Get Methods
        /// <summary>
        /// Aquire an image with the validation option and framecount provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <returns>aquired image with context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetImage instead", false)]
        public virtual AdornedImage GetImage(GetImageValidation val, int framecount, double timeout)
        {
            // A bits value of -1 is passed on to ImageGetSettings in place of an explicit bit
            // depth.
            return GetImage(val, framecount, timeout, -1);
        }

        /// <summary>
        /// Aquire an image with the validation option, framecount, and bits provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <param name="bits">bit depth of aquired image</param>
        /// <returns>aquired image with context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetImage instead", false)]
        public virtual AdornedImage GetImage(GetImageValidation val, int framecount, double timeout, int bits)
        {
            return AdornedImageAcquisition.GetImage(new ImageGetSettings(val, framecount, new Time(timeout), bits));
        }

        /// <summary>
        /// Aquire an images without Memento based on the validation option and framecount provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <returns>aquired image without context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetRawImage instead", false)]
        public virtual RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout)
        {
            return GetImageWithoutContext(val, framecount, timeout, -1);
        }

        /// <summary>
        /// Aquire an images without Memento based with the validation option, framecount, and bits provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <param name="bits">bit depth of aquired image</param>
        /// <returns>aquired image without context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetRawImage instead", false)]
        public virtual RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, int bits)
        {
            return AdornedImageAcquisition.GetRawImage(new ImageGetSettings(val, framecount, new Time(timeout), bits));
        }

        /// <summary>
        /// Aquire an images without Memento based on the validation option, framecount, and options provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <param name="timeout"></param>
        /// <param name="reducedArea"></param>
        /// <returns>aquired image without context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetRawImage instead", false)]
        public virtual RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, Rectangle reducedArea)
        {
            return AdornedImageAcquisition.GetRawImage(new ImageGetSettings(val, framecount, new Time(timeout), reducedArea));
        }

        /// <summary>
        /// Aquire an images without Memento based with the validation option, framecount, bits, and options provided.
        /// </summary>
        /// <param name="val">validation option</param>
        /// <param name="framecount">number of frames to use for filtering</param>
        /// <param name="bits">bit depth of aquired image</param>
        /// <param name="timeout"></param>
        /// <param name="reducedArea"></param>
        /// <returns>aquired image without context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetRawImage instead", false)]
        public virtual RawImage GetImageWithoutContext(GetImageValidation val, int framecount, double timeout, int bits, Rectangle reducedArea)
        {
            return AdornedImageAcquisition.GetRawImage(new ImageGetSettings(val, framecount, new Time(timeout), bits, reducedArea));
        }


        /// <summary>
        /// Aquire an image using defaults for framecount, 8 bits, and validation.
        /// </summary>
        /// <returns>aquired image with context</returns>
        [Obsolete("Use AdornedImageAcquisition.GetRawImage instead", false)]
        public virtual AdornedImage GetImageCopy()
        {
            // Uses no validation, a frame count of 0 and a 30 unit timeout.
            return AdornedImageAcquisition.GetImage(new ImageGetSettings(GetImageValidation.None, 0, new Time(30)));
        }

        /// <summary>
        /// Gets the latest memento of the image aquired or the AUTF.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Use AdornedImageAcquisition.Memento instead", false)]
        public virtual Rendario.Imaging.Memento GetMemento()
        {
            return ((IImageMetaDataProvider)AdornedImageAcquisition).GetCurrentImageContext();
        }

        /// <summary>
        /// Gets the latest memento of the image aquired or the AUTF as a string.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Use AdornedImageAcquisition.MementoAsINIString instead", false)]
        public virtual string GetMementoToString()
        {
            return ((IImageMetaDataProvider)AdornedImageAcquisition).GetCurrentImageContextAsIni();
        }
        #endregion
        #region Other Methods
        public IMixParameters MixParameters { get; private set; }
        #endregion Other Methods

        #region Internals
        // Many of these internal methods are wrappers that allow management interfaces to run
        // while source server is not running - because changing certain attributes of the
        // io object whilst a source server is running causes a failed Set

        // ImageDataSource Getters (Could all be hidden as ImageDataSource will move elsewhere)
        public virtual object GetImageSource()
        {
            return objectModelImageDataSource.ImageSource;
        }

        public virtual BeamType GetImagingSourceType()
        {
            return ImagingSourceType;
        }

        public virtual double GetDigitalBrightness()
        {
            return objectModelImageDataSource.GetDigitalBrightness();            
        }

        public virtual double GetDigitalContrast()
        {
            return objectModelImageDataSource.GetDigitalContrast();
        }

        public virtual double GetDigitalGamma()
        {
            return objectModelImageDataSource.GetDigitalGamma();
        }

        #endregion
        #region Pattern Acquisition
        public virtual IRtmPatternAcquisition GetRtmPatternAcquisition()
        {
            // The base class offers no pattern acquisition; subclasses that support it override
            // this.
            return null;
        }
        #endregion
        #region Internal Helper Methods

        internal Rendario.XT.Instrument.gen.IGrabFrameAction GrabFrameAction => objectModelImageDataSource.GrabFrameAction;

        internal Rendario.XT.Instrument.gen.IImageDataSource DataSource => objectModelImageDataSource.DataSource;

        /// <summary>
        /// Initialize the scan engine so it is ready to acquire an image.
        /// It will be acquired with default settings for filtering.
        /// </summary>
        internal void InitScanEngineWithNoFilter(ImageGrabSettings grabSettings)
        {
            // Sets the filter using the grab settings but always for default mode.
            // In KTS II and SCM grabbing images is only done in default mode, so there is
            // no need to also restore that setting (defualt mode does not always exist anymore)
            // Get current settings first. If resolution, dwell, or color depth have changed, then settings change.
            //
            if (grabSettings.ReducedAreaRegion == Rect.Empty)
            {
                // Full frame scanmode
                beam.Scanning.FullFrameSettings.DwellTime.ActualValue = grabSettings.DwellTime;
                // Dwell time, resolution and colour depth are written before the mode is switched,
                // so the mode starts with the requested values.
                beam.Scanning.FullFrameSettings.Resolution = grabSettings.ScanResolution;
                beam.Scanning.FullFrameSettings.ColorDepth = grabSettings.ColorDepth;

                beam.Scanning.ScanMode.Mode = ScanMode.FullFrame;
            }
            else
            {
                // Reduced area scanmode
                beam.Scanning.ReducedAreaScanSettings.DwellTime.ActualValue = grabSettings.DwellTime;
                beam.Scanning.ReducedAreaScanSettings.Resolution = grabSettings.ScanResolution;
                // The scan area is set before colour depth and mode, so reduced area scanning
                // never starts with the previous region.
                beam.Scanning.ReducedAreaScanSettings.SetScanArea(grabSettings.ReducedAreaRegion);
                beam.Scanning.ReducedAreaScanSettings.ColorDepth = grabSettings.ColorDepth;

                beam.Scanning.ScanMode.Mode = ScanMode.ReducedArea;
            }

            // Line integration and interlacing are optional features and are only written when the
            // beam reports them as available, to avoid setting unsupported properties.
            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable) beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue = grabSettings.LineIntegration;
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable) beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue = grabSettings.ScanInterlacing;

            // Get current scan mode settings
            // NOTE: first obtain specific settings and then apply these to the current scan mode
            //       if scanMode (bad legacy name which actually means filter type for grabbing images)
            //       is FilterType.None all we need is one frame, so we should not look at the frame count
            // NOTE: it's no use trying to get the filter count anymore either, always zero
            // change scanmode here
            FilterType = FilterType.None;
            // With FilterType.None a single frame is enough, so the count is fixed at 1 rather
            // than taken from the grab settings.
            SetFilterSetting(FilterType.None, 1);
        }
        /// <summary>
        /// Set the scan mode, filter and frame count supplied by the passed 
        /// in settings.
        /// </summary>
        /// <param name="scanMode"></param>
        /// <param name="settings"></param>
        void SetScanSettingsAndMode(ScanMode scanMode, ScanSettings settings)
        {
            // change current settings to match current mode
            if (scanMode == ScanMode.ReducedArea)
            {
                // Each mode keeps its own settings object; the mode is switched only after its
                // settings are written.
                beam.Scanning.ReducedAreaScanSettings.DwellTime.ActualValue = settings.DwellTime;
                beam.Scanning.ReducedAreaScanSettings.Resolution = settings.ScanResolution;
                beam.Scanning.ReducedAreaScanSettings.ColorDepth = settings.ColorDepth;
                beam.Scanning.ReducedAreaScanSettings.SetScanArea(settings.ReducedArea);
                beam.Scanning.ScanMode.Mode = scanMode;
            }
            else if (scanMode == ScanMode.FullFrame)
            {
                beam.Scanning.FullFrameSettings.DwellTime.ActualValue = settings.DwellTime;
                beam.Scanning.FullFrameSettings.Resolution = settings.ScanResolution;
                beam.Scanning.FullFrameSettings.ColorDepth = settings.ColorDepth;
                beam.Scanning.ScanMode.Mode = scanMode;
            }
            else
            {
                // RealTimeMonitor mode is not assigned as the active scan mode,
                // only its settings are applied.
                if (scanMode != ScanMode.RealTimeMonitor)
                {
                    beam.Scanning.ScanMode.Mode = scanMode;
                }
                // For RealTimeMonitor and any other mode, the settings go to the shared scanning
                // object, not a mode specific one.
                beam.Scanning.DwellTime.ActualValue = settings.DwellTime;
                beam.Scanning.Resolution = settings.ScanResolution;
                beam.Scanning.ColorDepth = settings.ColorDepth;
            }
            // Set the filter and framecount
            objectModelImageDataSource.SetFilterType(scanMode, settings.Filter);
            // Filter type must be set before its frame count, since the count is stored per filter
            // type within the mode.
            objectModelImageDataSource.SetFilterSetting(scanMode, settings.Filter, settings.NumberOfFrames);

            // Line Integration and Scan Interlacing optional
            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable) beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue = settings.LineIntegration;
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable) beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue = settings.ScanInterlacing;
        }

        void SetScanSettings(ScanMode scanMode, ScanSettings settings)
        {
            IScanSettings scanSettings;

            // The settings branch is chosen from settings.ScanMode, not the scanMode argument, so
            // reduced area values can be written while the filter goes to another mode.
            if (settings.ScanMode == ScanMode.ReducedArea)
            {
                scanSettings = beam.Scanning.ReducedAreaScanSettings;
                beam.Scanning.ReducedAreaScanSettings.SetScanArea(settings.ReducedArea);
            }
            else
            {
                // Every mode other than reduced area writes to the shared scanning object,
                // including FullFrame.
                scanSettings = beam.Scanning;
            }

            scanSettings.DwellTime.ActualValue = settings.DwellTime;
            scanSettings.Resolution = settings.ScanResolution;
            scanSettings.ColorDepth = settings.ColorDepth;

            objectModelImageDataSource.SetFilterType(scanMode, settings.Filter);
            objectModelImageDataSource.SetFilterSetting(scanMode, settings.Filter, settings.NumberOfFrames);

            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable) beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue = settings.LineIntegration;
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable) beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue = settings.ScanInterlacing;
        }

        /// <summary>
        /// Makes a copy of the needed settings from the ScanSettings file
        /// </summary>
        /// <param name="scanmode"></param>
        /// <returns></returns>
        ScanSettings GetScanSettings(ScanMode scanmode)
        {
            // Returns a new copy; changing it does not affect the instrument until it is applied
            // again.
            var settings = new ScanSettings();
            settings.ScanMode = scanmode;

            IScanSettings scanSettings;

            if (settings.ScanMode == ScanMode.ReducedArea)
            {
                scanSettings = beam.Scanning.ReducedAreaScanSettings;
                // Only reduced area reads fill in ReducedArea; for other modes it keeps its
                // default value.
                settings.ReducedArea = beam.Scanning.ReducedAreaScanSettings.ScanArea;
            }
            else
            {
                scanSettings = beam.Scanning;
            }

            settings.DwellTime = scanSettings.DwellTime.ActualValue;
            settings.ScanResolution = scanSettings.Resolution;
            settings.ColorDepth = scanSettings.ColorDepth;

            settings.Filter = objectModelImageDataSource.GetFilterType(scanmode);
            // The frame count is read for the filter type just found, so the two values always
            // belong together.
            settings.NumberOfFrames = objectModelImageDataSource.GetFilterSetting(scanmode, settings.Filter);

            // Unavailable features leave LineIntegration and ScanInterlacing at their ScanSettings
            // defaults.
            if (beam.Scanning.BeamScanStrategy.LineIntegration.IsAvailable) settings.LineIntegration = beam.Scanning.BeamScanStrategy.LineIntegration.ActualValue;
            if (beam.Scanning.BeamScanStrategy.ScanInterlacing.IsAvailable) settings.ScanInterlacing = beam.Scanning.BeamScanStrategy.ScanInterlacing.ActualValue;

            return settings;
        }
        #endregion Internals

        /// <summary>
        /// Right now we use LiveImageUpdate events to distibute the
        /// defocus live image that is generated in AutoFocusUtility.
        /// If this class is to be generalized, we may have to use
        /// some other event distribution mechanism.
        /// </summary>
        public event EventHandler<LiveImageUpdateEventArgs> LiveImageUpdate
        {
            add
            {
                // The data source image is registered with only for the first subscriber, so the
                // image source holds one registration however many listeners there are.
                if (liveImageUpdateEvent == null)
                {
                    objectModelImageDataSource.ImageSource.Image.RegisterClient(this, 0);
                }

                liveImageUpdateEvent += value;
            }

            remove
            {
                liveImageUpdateEvent -= value;

                // Unregistering after the last listener leaves and clearing the connection stops
                // OnImageUpdate from reading buffers that nobody will use.
                if (liveImageUpdateEvent == null)
                {
                    objectModelImageDataSource.ImageSource.Image.UnregisterClient(this);
                    connectedCompositeImage = null;
                }
            }
        }

        protected void OnLiveImageUpdate(LiveImageUpdateEventArgs e)
        {
            // A local copy is taken so a listener removed on another thread between the check and
            // the call does not cause a null call.
            var t = liveImageUpdateEvent;

            if (t != null)
            {
                t(this, e);
            }
        }

        // This IDS implements the ICompositeImageEvents interface
        // so it can get live version of the image generation to
        // support live defocus correction feature
        public void OnConnect(CompositeImage Server, int ConnectionID)
        {
            connectedCompositeImage = Server;
        }

        public void OnDisconnect(CompositeImage Server, int ConnectionID)
        {
            connectedCompositeImage = null;
        }

        public void OnStatusChanged(int Active, CompositeImage Server, int ConnectionID)
        {
        }

        public void OnParameterChanged(CompositeImage Server, int ConnectionID)
        {
        }

        //NOTE: The RawImageIndex parameter is NOT what you might think.  It is the
        //      index of the IDS raw image object as accessed via 
        //      CompositeImage.GetRawImage.
        public void OnImageUpdate(ref tagRECT UpdateRectangle, int RawImageIndex, int FrameNumber,
            double TimeStamp, int EndOfFrameEvent, int ConnectionID)
        {
            // Updates that arrive before OnConnect or after disconnect are ignored.
            if (connectedCompositeImage != null)
            {
                var rawImage = (IRawImage2)connectedCompositeImage.GetRawImage(RawImageIndex);

                // The buffer pointer comes from this write access object, so it is valid only
                // while the object is alive.
                var waccess = rawImage.GetWriteAccess();

                var liue = new LiveImageUpdateEventArgs
                {
                    Buffer = waccess.Ptr(0),
                    Height = rawImage.Descriptor.Height,
                    Width = rawImage.Descriptor.Width,
                    PixelDepth = rawImage.Descriptor.Bits,
                    Stride = rawImage.Descriptor.Stride_y,
                    IsEndOfFrame = EndOfFrameEvent == 1,
                    DirtyRectangle = new Rectangle(UpdateRectangle.left, UpdateRectangle.top, UpdateRectangle.right - UpdateRectangle.left, UpdateRectangle.bottom - UpdateRectangle.top)
                };

                OnLiveImageUpdate(liue);

                // Keeps the access object and raw image alive until every listener has returned,
                // because listeners read through the raw Buffer pointer that depends on them.
                GC.KeepAlive(waccess);
                GC.KeepAlive(rawImage);
            }
        }
        /// <summary>
        /// Gets a temporary ILut interface to access the LUTS.
        /// The ILut interface is log enabled.
        /// </summary>
        public ILut LUT { get; private set; }


        private CompositeImage connectedCompositeImage;
        EventHandler<LiveImageUpdateEventArgs> liveImageUpdateEvent;

    }
}
