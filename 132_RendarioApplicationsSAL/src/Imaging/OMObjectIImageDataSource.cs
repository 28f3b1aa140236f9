/*
 * Wraps an image data source of the instrument object model and translates between its COM types
 * and the application's own types. Every member casts the resolved object model object to
 * xTInstrument.IImageDataSource on each call and reads or drives it directly: start and stop,
 * state, gain, offset, per-scan-mode filters, LUT values and mix parameters. Image retrieval goes
 * through the ImageSource property and retries once after a COM failure. When the scan is not
 * running and any intermediate image is acceptable, the scan is started before that retry. Results
 * are converted to RawImage and Memento objects, and filter, validation and beam types are mapped
 * through converter helpers.
 */
using System;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL;
using Rendario.Imaging.gen;
using xTInstrument;
using Common;
using LibCompositeImage;
using LibImagePipeline;
using LibCalibratedImageFilter;
using LibImageFilter;
using RawImageLib;
using System.Drawing;



namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Class to represent an <see cref="xTInstrument.IImageDataSource" /> object in the object model.
    /// This class offers methods to access and manipulate the attached image data source.
    /// </summary>
    internal class OMObjectIImageDataSource : ObjectModelObject
    {
        #region Construction
        /// <summary>
        /// Constructs the specialized object. This object can be queried for all members
        /// of standard <see cref="xTInstrument.IImageDataSource"/> objects.
        /// </summary>
        /// <param name="sessionInfo">object providing access to global session information.</param>
        /// <param name="objectName">the name of the object in the object model.</param>
        public OMObjectIImageDataSource(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion // Construction

        #region Properties
        /// <summary>
        /// Gets the encapsulated <see cref="xTInstrument.IImageDataSource" /> object model object.
        /// </summary>
        public xTInstrument.IImageDataSource DataSource
        {
            // This is a plain cast of the resolved object; unlike the two accessors below, it logs
            // nothing.
            get { return (xTInstrument.IImageDataSource)OMObject; }
        }

        /// <summary>
        /// Gets the encapsulated <see cref="IGrabFrameAction" /> object in the object model.
        /// </summary>
        public IGrabFrameAction GrabFrameAction
        {
            get
            {
                xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

                // The property access is logged before the grab-frame action is read from the data
                // source. ImageSource follows the same pattern, and every image retrieval method
                // below goes through it.
                LogObjectModelPropertyGet("GrabFrameAction", "");

                return datasource.GrabFrame;
            }
        }

        /// <summary>
        /// Gets the encapsulated  <see cref="IImageSource" /> object in the object model.
        /// </summary>
        public IImageSource ImageSource
        {
            get
            {
                xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

                LogObjectModelPropertyGet("ImageSource", "");

                return datasource.ImageSource;
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Starts the image data source.
        /// </summary>
        public void Start()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            LogObjectModelMethodCall("Start");

            datasource.Start();
        }

        /// <summary>
        /// Stops the image data source.
        /// </summary>
        public void Stop()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            LogObjectModelMethodCall("Stop");

            datasource.Stop();
        }

        /// <summary>
        /// Sets the active beam of the DualBeam data source of the given view to the right beam for
        /// the given data source.
        /// </summary>
        /// <param name="viewName">the name of the view</param>
        /// <param name="imagingSourceType">the source for which the beam should be selected</param>
        public void SetActiveBeamInQuad(String viewName, BeamType imagingSourceType)
        {
            // The view is looked up by name, and its data source under the "DualBeam" key is cast
            // to the dual-beam interface, whose Beams collection supplies the beam object to
            // activate.
            ViewServerLib.IDataSources dataSources = ep.ViewServer.Views[viewName].Datasources;
            ViewServerLib.IDualBeamDataSource quad = (ViewServerLib.IDualBeamDataSource)(dataSources["DualBeam"]);
            // Each supported beam type maps to the matching beam of that collection. Any other
            // value throws a SALImagingException naming the type, and the active beam is left
            // unchanged.
            switch (imagingSourceType)
            {
                case BeamType.ELECTRON:
                    quad.ActiveBeam = quad.Beams.ElectronBeam;
                    break;
                case BeamType.ION:
                    quad.ActiveBeam = quad.Beams.IonBeam;
                    break;
                case BeamType.INFRARED:
                    quad.ActiveBeam = quad.Beams.InfraredBeam;
                    break;
                case BeamType.OPTICAL:
                    quad.ActiveBeam = quad.Beams.OpticalBeam;
                    break;
                default:
                    throw new SALImagingException(string.Format("{0} is a not supported beam type", imagingSourceType));
            }
        }

        /// <summary>
        /// Gets the current state of the data source.
        /// </summary>
        public ImageDataSourceState GetState()
        {
            ImageDataSourceState state;

            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            // Only the three known COM states are mapped. Any other reported state throws, so
            // callers only ever receive Running, Stopping or Stopped.
            switch (datasource.State)
            {
                case enDataSourceState.DataSourceRunning:
                    state = ImageDataSourceState.Running;
                    break;
                case enDataSourceState.DataSourceStopping:
                    state = ImageDataSourceState.Stopping;
                    break;
                case enDataSourceState.DataSourceStopped:
                    state = ImageDataSourceState.Stopped;
                    break;
                default:
                    throw new SALImagingException(string.Format("Unsupported ImageDataSource state '{0}'", datasource.State));
            }

            return state;
        }

        /// <summary>
        /// Gets the gain at the data source
        /// </summary>
        public double Gain()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            // Returns the current value of the gain control item; SetGain writes through the same
            // item.
            return datasource.Gain.Value;
        }

        public void SetGain(double value)
        {
            // Gain is cast to the float control item interface because writing goes through
            // SetTargetValue, which is issued here as a short call.
            IControlItemFloat testClassAsControlItemFloat = (IControlItemFloat)((xTInstrument.IImageDataSource)OMObject).Gain;

            testClassAsControlItemFloat.SetTargetValue(value, enCallType.ShortCall);
        }

        /// <summary>
        /// Gets the offset at the data source
        /// </summary>
        public double Offset()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            return datasource.Offset.Value;
        }

        /// <summary>
        /// Sets the offset of the data source.
        /// </summary>
        public void SetOffset(double value)
        {
            // Follows the same path as SetGain, applied to the Offset control item.
            IControlItemFloat gainAsControlItemFloat = ((IControlItemFloat)((xTInstrument.IImageDataSource)OMObject).Offset);
            gainAsControlItemFloat.SetTargetValue(value, enCallType.ShortCall);
        }

        /// <summary>
        /// Gets the filter type for the given scan mode.
        /// </summary>
        public FilterType GetFilterType(ScanMode mode)
        {
            IFilter filter = GetFilter(mode);

            // The filter is chosen by scan mode in GetFilter, and its instrument filter type is
            // mapped to the application's FilterType.
            return ConvertFilterType.ConvertToSALType(filter.Type);
        }

        /// <summary>
        /// Sets the given filter type to the given scan mode.
        /// </summary>
        public void SetFilterType(ScanMode mode, FilterType ft)
        {
            IFilter filter = GetFilter(mode);

            // Only the filter belonging to this scan mode is changed. Modes that share that filter
            // in GetFilter see the change as well.
            filter.Type = ConvertFilterType.ConvertToInstrumentType(ft);
        }

        /// <summary>
        /// Gets the setting for the given scan mode and filter type.
        /// </summary>
        public int GetFilterSetting(ScanMode mode, FilterType ft)
        {
            IFilter filter = GetFilter(mode);

            // The setting is stored per filter type, so the requested type is mapped and used as
            // the index. The filter's currently active type plays no part here.
            return filter.get_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft));
        }

        /// <summary>
        /// Sets the setting for the given scan mode and filter type
        /// </summary>
        public void SetFilterSetting(ScanMode mode, FilterType ft, int count)
        {
            IFilter filter = GetFilter(mode);

            // When this mode's filter is in Bypass, the call does nothing and raises no error,
            // even if ft names a different filter type.
            if (filter.Type != enFilterType.Bypass) // skip, if not needed
            {
                filter.set_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft), count);
            }
        }

        /// <summary>
        /// Restarts image filters.
        /// </summary>
        public void RestartFilter()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;
            datasource.RestartFilter();
        }

        /// <summary>
        /// Requests an image with the given validation, frame count and timeout. A COMException on
        /// the first attempt leads to exactly one retry, and a failure of the retry propagates to
        /// the caller.
        /// </summary>
        public Rendario.Imaging.RawImage GetImage(GetImageValidation val, int framecount, double timeout)
        {

            IRawImage2 frame;
            try
            {
                SalLogger.Log("Getting image for Validation: " + val.ToString() + " Framecount: " + framecount.ToString() + " and Timeout: " + timeout.ToString());
                frame = (IRawImage2)ImageSource.Image.GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            catch (COMException comEx)
            {
                // The scan is started only when it is not running and any intermediate image is
                // acceptable; for other validation values the retry runs without a start. GetState
                // can itself throw for an unmapped state, and that exception then replaces the COM
                // error.
                if (GetState() != ImageDataSourceState.Running && val == GetImageValidation.AnyIntermediateImage)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + comEx);
                // Pauses through the Sleeping helper before the single retry, which repeats the
                // identical request.
                Sleeping.Sleep(100, 278, "GetImage", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Imaging\\OMObjectIImageDataSource.cs");
                frame = (IRawImage2)ImageSource.Image.GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            // Converts the COM frame into the application's RawImage type.
            return Rendario.Imaging.RawImage.FromIRawImage2(frame);
        }

        /// <summary>
        /// Uses the same retry logic as the full-image overload, but requests only the area inside
        /// the given rectangle.
        /// </summary>
        public Rendario.Imaging.RawImage GetImage(GetImageValidation val, int framecount, double timeout, Rectangle reducedAreaRectangle)
        {
            // The System.Drawing rectangle is copied edge by edge into the COM RECT. Right and
            // Bottom are X+Width and Y+Height, so X=10 and Width=100 give left=10 and right=110.
            RawImageLib.tagRECT ar = new RawImageLib.tagRECT();
            ar.top = reducedAreaRectangle.Top;
            ar.bottom = reducedAreaRectangle.Bottom;
            ar.left = reducedAreaRectangle.Left;
            ar.right = reducedAreaRectangle.Right;

            Rendario.Imaging.gen.IRawImage2 frame;

            try
            {
                SalLogger.Log("Getting rectangle image for Validation: " + val.ToString() + " Framecount: " + framecount.ToString() + " and Timeout: " + timeout.ToString());
                // The RECT is passed by reference, as the COM signature requires, and the same
                // variable is reused for the retry.
                frame = (IRawImage2)ImageSource.Image.GetPartialImage(ref ar, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            catch (COMException comEx)
            {
                // As in the full-image overload, the scan is started before the retry only if it
                // is not running and any intermediate image is acceptable.
                if (GetState() != ImageDataSourceState.Running && val == GetImageValidation.AnyIntermediateImage)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + comEx);
                Sleeping.Sleep(100, 307, "GetImage", "d:\\snaps\\workspace\\s_Build-SalImplementation_master\\Sources\\Imaging\\OMObjectIImageDataSource.cs");
                frame = (IRawImage2)ImageSource.Image.GetPartialImage(ref ar, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            return Rendario.Imaging.RawImage.FromIRawImage2(frame);
        }

        public Rendario.Imaging.RawImage GetImageCopy()
        {
            // Takes the image copy from the image source without a validation or timeout argument,
            // and this method has no retry path.
            IRawImage2 frame = (IRawImage2)ImageSource.GetImageCopy().Image;

            return Rendario.Imaging.RawImage.FromIRawImage2(frame);
        }

        public Rendario.Imaging.Memento GetMemento()
        {
            xTInstrument.Memento com_memento = ImageSource.Memento;
            Rendario.Imaging.Memento memento = new Rendario.Imaging.Memento();
            xTInstrument.IImageDataSource imgDS = (xTInstrument.IImageDataSource)OMObject;
            // The COM memento items are converted together with the data source's beam type, which
            // is first mapped to the application's beam type. The instance created above is
            // overwritten through the out parameter.
            MementoHelper.CreateMementoFromCom(com_memento.Items, BeamTypeHelper.GetSALBeamType(imgDS.BeamType), out memento);
            return memento;
        }

        /// <summary>
        /// This private event is raised by imageDataSourceEvents_OnStateChanged with the state
        /// translated to ImageDataSourceState.
        /// </summary>
        private event EventHandler<EventArgs<ImageDataSourceState>> startAcquiring;

        private event EventHandler<AttachedDetectorEventArgs> attachedDetectorChanged;

        /// <summary>
        /// Raises attachedDetectorChanged with empty arguments when a handler is attached, and does
        /// nothing otherwise.
        /// </summary>
        private void imageDataSource_OnAttachedDetectorChanged()
        {
            if (attachedDetectorChanged != null)
            {
                attachedDetectorChanged(this, new AttachedDetectorEventArgs());
            }
        }

        /// <summary>
        /// Translates the COM state the same way GetState does, except that an unknown state falls
        /// back to Stopped instead of throwing. The event is raised only when a handler is
        /// attached.
        /// </summary>
        private void imageDataSourceEvents_OnStateChanged(enDataSourceState State)
        {
            ImageDataSourceState newState = ImageDataSourceState.Stopped;

            switch (State)
            {
                case enDataSourceState.DataSourceRunning:
                    newState = ImageDataSourceState.Running;
                    break;
                case enDataSourceState.DataSourceStopping:
                    newState = ImageDataSourceState.Stopping;
                    break;
                case enDataSourceState.DataSourceStopped:
                    newState = ImageDataSourceState.Stopped;
                    break;
            }
            if (startAcquiring != null)
            {
                startAcquiring(this, new EventArgs<ImageDataSourceState>(newState));
            }
        }

        public double GetDigitalBrightness()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            // Reads the current digital brightness from the data source's lookup table; the
            // contrast and gamma getters below read the same LUT.
            return datasource.LUT.DigitalBrightness.Value;
        }

        public double GetDigitalContrast()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            return datasource.LUT.DigitalContrast.Value;
        }

        public double GetDigitalGamma()
        {
            xTInstrument.IImageDataSource datasource = (xTInstrument.IImageDataSource)OMObject;

            return datasource.LUT.DigitalGamma.Value;
        }

        /// <summary>
        /// Gets the filter for the given mode.
        /// </summary>
        private xTInstrument.IFilter GetFilter(ScanMode mode)
        {
            xTInstrument.IImageDataSource object_model_image_datasource = (xTInstrument.IImageDataSource)OMObject;
            xTInstrument.IFilter filter;
            // Frame, continuous frame, line and spot scans share the main filter, so changing it
            // for one of these modes changes it for all four. Full frame, real-time monitor and
            // reduced area each have a filter of their own.
            switch (mode)
            {
                case ScanMode.Frame:
                case ScanMode.ContinuousFrame:
                case ScanMode.Line:
                case ScanMode.Spot:
                    filter = object_model_image_datasource.Filter;
                    break;
                case ScanMode.FullFrame:
                    filter = object_model_image_datasource.FilterFullFrame;
                    break;
                case ScanMode.RealTimeMonitor:
                    filter = object_model_image_datasource.FilterRealTimeMonitor;
                    break;
                case ScanMode.ReducedArea:
                    filter = object_model_image_datasource.FilterReducedArea;
                    break;
                default:
                    // Any other scan mode throws NotSupportedException, unlike the beam and state
                    // mappings above, which throw SALImagingException.
                    throw new NotSupportedException(string.Format("{0} is not a supported scanmode", mode));
            }
            return filter;
        }

        public MixParameters GetMixParameters()
        {
            xTInstrument.IImageDataSource object_model_image_datasource = (xTInstrument.IImageDataSource)OMObject;

            // Returns the mix parameters as the COM MixParameters type, without converting them to
            // an application type.
            return object_model_image_datasource.MixParameters;
        }
        #endregion // Methods
    }
}
