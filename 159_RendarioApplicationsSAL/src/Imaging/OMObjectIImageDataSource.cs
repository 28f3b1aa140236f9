/*
 * Wraps one instrument image data source from the object model. It starts and stops the source's
 * scan, translates its state, and reads and sets gain, offset and per-scan-mode filters. It also
 * fetches raw images with one retry and reads the source's memento, LUT values and mix parameters.
 * Each member casts the base class's OMObject to the instrument interface at call time, so nothing
 * about the source is cached here. Instrument enums are translated to SAL enums either locally or
 * through converter helpers.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Imaging;
using Rendario.Imaging.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.Imaging.gen;
using Rendario.XT.ViewServer.gen;
using ScanMode = Rendario.Applications.SAL.ScanMode;
using Memento = Rendario.Imaging.Memento;
using RawImage = Rendario.Imaging.RawImage;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectIImageDataSource : ObjectModelObject
    {
        public XT.Instrument.gen.IImageDataSource DataSource
        {
            get { return (XT.Instrument.gen.IImageDataSource)OMObject; }
        }

        /// <summary>
        /// Each read logs the property access before returning the source's grab frame action.
        /// </summary>
        public IGrabFrameAction GrabFrameAction
        {
            get
            {
                XT.Instrument.gen.IImageDataSource dataSource = (XT.Instrument.gen.IImageDataSource)OMObject;
                LogObjectModelPropertyGet("GrabFrameAction", "");
                return dataSource.GrabFrame;
            }
        }

        /// <summary>
        /// Logged on each read. GetImage, GetImageCopy and GetMemento all go through this property,
        /// so they log too.
        /// </summary>
        public IImageSource ImageSource
        {
            get
            {
                XT.Instrument.gen.IImageDataSource dataSource = (XT.Instrument.gen.IImageDataSource)OMObject;
                LogObjectModelPropertyGet("ImageSource", "");
                return dataSource.ImageSource;
            }
        }

        #region Events

        /// <summary>
        /// Raised by the state-change handler below with the translated state, for every state and
        /// not only when acquiring starts.
        /// </summary>
        event EventHandler<EventArgs<ImageDataSourceState>> startAcquiring;

        /// <summary>
        /// Raised with empty event arguments, so listeners learn only that the attached detector
        /// changed.
        /// </summary>
        event EventHandler<AttachedDetectorEventArgs> attachedDetectorChanged;

        #endregion

        private void imageDataSource_OnAttachedDetectorChanged()
        {
            if (attachedDetectorChanged != null)
            {
                attachedDetectorChanged(this, new AttachedDetectorEventArgs());
            }
        }

        public OMObjectIImageDataSource(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName) { }

        #region Class Methods

        /// <summary>
        /// Logs the call before starting the scan. GetImage also calls this when a fetch fails on a
        /// source that is not acquiring.
        /// </summary>
        public void Start()
        {
            XT.Instrument.gen.IImageDataSource imageDataSourceOM = (XT.Instrument.gen.IImageDataSource)OMObject;
            LogObjectModelMethodCall("Start");
            imageDataSourceOM.Start();
        }


        public void Stop()
        {
            XT.Instrument.gen.IImageDataSource imageDataSourceOM = (XT.Instrument.gen.IImageDataSource)OMObject;
            LogObjectModelMethodCall("Stop");
            imageDataSourceOM.Stop();
        }


        /// <summary>
        /// Looks up the "DualBeam" data source of the named view and sets its active beam to the
        /// one matching imagingSourceType. BeamType_None, and any value without a case, throws
        /// SALImagingException and leaves the active beam as it was.
        /// </summary>
        public void SetActiveBeamInQuad(string viewName, BeamType imagingSourceType)
        {
            var dualBeamDatasource =
                (IDualBeamDataSource)gj.ViewServer.Views[viewName].Datasources["DualBeam"];

            switch (imagingSourceType)
            {
                case BeamType.BeamType_Electron:
                    dualBeamDatasource.ActiveBeam = dualBeamDatasource.Beams.ElectronBeam;
                    break;
                case BeamType.BeamType_Infrared:
                    dualBeamDatasource.ActiveBeam = dualBeamDatasource.Beams.InfraredBeam;
                    break;
                case BeamType.BeamType_Ion:
                    dualBeamDatasource.ActiveBeam = dualBeamDatasource.Beams.IonBeam;
                    break;
                case BeamType.BeamType_Optical:
                    dualBeamDatasource.ActiveBeam = dualBeamDatasource.Beams.OpticalBeam;
                    break;
                case BeamType.BeamType_None:
                default:
                    throw new SALImagingException(string.Format("{0} is a not supported beam type", imagingSourceType));
            }
        }


        /// <summary>
        /// Idle maps to Available, Scanning to Acquiring, and IdleElsewhere to Unavailable. Any
        /// other instrument state throws SALImagingException, unlike the state-change handler
        /// below, which falls back to Unavailable.
        /// </summary>
        public ImageDataSourceState GetState()
        {
            ImageDataSourceState state;

            enDataSourceState instrumentType = ((XT.Instrument.gen.IImageDataSource)OMObject).State;
            switch (instrumentType)
            {
                case enDataSourceState.enDataSourceState_IdleElsewhere:
                    state = ImageDataSourceState.Unavailable;
                    break;
                case enDataSourceState.enDataSourceState_Idle:
                    state = ImageDataSourceState.Available;
                    break;
                case enDataSourceState.enDataSourceState_Scanning:
                    state = ImageDataSourceState.Acquiring;
                    break;
                default:
                    throw new SALImagingException(
                        $"Unsupported ImageDataSource state '{instrumentType}'");
            }

            return state;
        }


        public double Gain()
        {
            return ((XT.Instrument.gen.IImageDataSource)OMObject).Gain.Value;
        }


        /// <summary>
        /// Sets the target value asynchronously, so an immediate Gain() call may still return the
        /// old value.
        /// </summary>
        public void SetGain(double value)
        {
            ((XT.Instrument.gen.IImageDataSource)OMObject).Gain.SetTargetValue(value, enCallType.enCallType_Async);
        }


        public double Offset()
        {
            return ((XT.Instrument.gen.IImageDataSource)OMObject).Offset.Value;
        }


        /// <summary>
        /// Asynchronous, like SetGain.
        /// </summary>
        public void SetOffset(double value)
        {
            ((XT.Instrument.gen.IImageDataSource)OMObject).Offset.SetTargetValue(value, enCallType.enCallType_Async);
        }


        /// <summary>
        /// The filter object depends on the scan mode (see GetFilter), so the same data source can
        /// report a different type for each mode.
        /// </summary>
        public FilterType GetFilterType(ScanMode mode)
        {
            return ConvertFilterType.ConvertToSALType(GetFilter(mode).Type);
        }


        public void SetFilterType(ScanMode mode, FilterType ft)
        {
            GetFilter(mode).Type = ConvertFilterType.ConvertToInstrumentType(ft);
        }


        /// <summary>
        /// Reads the setting stored for the given filter type, which need not be the type currently
        /// active in that mode.
        /// </summary>
        public int GetFilterSetting(ScanMode mode, FilterType ft)
        {
            return GetFilter(mode).get_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft));
        }


        /// <summary>
        /// Does nothing when the mode's current filter type is None, whatever ft is. Otherwise it
        /// writes the count for ft, even if ft differs from the active type.
        /// </summary>
        public void SetFilterSetting(ScanMode mode, FilterType ft, int count)
        {
            IFilter filter = GetFilter(mode);
            if (filter.Type != enFilterType.enFilterType_None)
            {
                filter.set_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft), count);
            }
        }


        public void RestartFilter()
        {
            ((XT.Instrument.gen.IImageDataSource)OMObject).RestartFilter();
        }


        /// <summary>
        /// Asks the image source for an image that matches the validation, frame count and timeout.
        /// If the call throws a COMException, a NewImage request on a source that is not acquiring
        /// starts the scan first. After a short Sleeping.Sleep(100) pause the call is repeated
        /// once, and a second failure is not caught and reaches the caller. GetState can itself
        /// throw inside the catch if the state is unknown.
        /// </summary>
        public RawImage GetImage(GetImageValidation val, int framecount, double timeout)
        {
            IRawImage2 image;
            try
            {
                SalLogger.Log("Getting image for Validation: " + val + " Framecount: " + framecount + " and Timeout: " + timeout);
                image = (IRawImage2)ImageSource.Image.GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            catch (COMException e)
            {
                if (GetState() != ImageDataSourceState.Acquiring && val == GetImageValidation.NewImage)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + e);
                Sleeping.Sleep(100);
                image = (IRawImage2)ImageSource.Image.GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }

            return RawImage.FromIRawImage2(image);
        }


        /// <summary>
        /// Uses the same retry rule as the full-image overload, applied to GetPartialImage.
        /// </summary>
        public RawImage GetImage(GetImageValidation val, int framecount, double timeout, Rectangle reducedAreaRectangle)
        {
            // Rectangle.Bottom and Right are Top + Height and Left + Width, so a 10×20 rectangle
            // at (5, 5) becomes top 5, bottom 25, left 5, right 15.
            tagRECT reducedAreaRectTag = new tagRECT
                                                      {
                                                          top = reducedAreaRectangle.Top,
                                                          bottom = reducedAreaRectangle.Bottom,
                                                          left = reducedAreaRectangle.Left,
                                                          right = reducedAreaRectangle.Right,
                                                      };
            IRawImage2 image;
            try
            {
                SalLogger.Log("Getting rectangle image for Validation: " + val + " Framecount: " + framecount + " and Timeout: " + timeout);
                image = (IRawImage2)(ImageSource.Image.GetPartialImage(ref reducedAreaRectTag, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout));
            }
            catch(COMException e)
            {
                if (GetState() != ImageDataSourceState.Acquiring && val == GetImageValidation.NewImage)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + e);
                Sleeping.Sleep(100);
                image = (IRawImage2)(ImageSource.Image.GetPartialImage(ref reducedAreaRectTag, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout));
            }

            return RawImage.FromIRawImage2(image);
        }


        /// <summary>
        /// Takes a copy from the image source rather than its live image, then converts it the same
        /// way GetImage does.
        /// </summary>
        public RawImage GetImageCopy()
        {
            return RawImage.FromIRawImage2((IRawImage2)(ImageSource.GetImageCopy().Image));
        }


        /// <summary>
        /// Converts the image source's COM memento items, tagged with this source's beam type in
        /// SAL form, into a Memento. The instance created here is replaced through the out
        /// parameter.
        /// </summary>
        public Memento GetMemento()
        {
            XT.Instrument.gen.Memento tempMemento = ImageSource.Memento;
            Memento memento = new Memento();
            XT.Instrument.gen.IImageDataSource om2 = (XT.Instrument.gen.IImageDataSource)OMObject;
            MementoHelper.CreateMementoFromCom(tempMemento.Items, BeamTypeHelper.GetSALBeamType(om2.BeamType),
                out memento);
            return memento;
        }

        /// <summary>
        /// Translates a state change and raises startAcquiring. Unlike GetState, an unknown state
        /// is passed on as Unavailable instead of throwing. When there are no subscribers, nothing
        /// is raised.
        /// </summary>
        private void imageDataSourceEvents_OnStateChanged(enDataSourceState State)
        {
            ImageDataSourceState outState = ImageDataSourceState.Unavailable;
            switch (State)
            {
                case enDataSourceState.enDataSourceState_Scanning:
                    outState = ImageDataSourceState.Acquiring;
                    break;
                case enDataSourceState.enDataSourceState_Idle:
                    outState = ImageDataSourceState.Available;
                    break;
                case enDataSourceState.enDataSourceState_IdleElsewhere:
                    outState = ImageDataSourceState.Unavailable;
                    break;
                default:
                    break;
            }
            if (startAcquiring != null)
            {
                startAcquiring(this, new EventArgs<ImageDataSourceState>(outState));
            }
        }

        /// <summary>
        /// The three LUT getters read the current digital brightness, contrast and gamma values. No
        /// setters are offered here.
        /// </summary>
        public double GetDigitalBrightness()
        {
            return ((XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalBrightness.Value;
        }

        public double GetDigitalContrast()
        {
            return ((XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalContrast.Value;
        }

        public double GetDigitalGamma()
        {
            return ((XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalGamma.Value;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Continuous, Line, LineAccumulation and LineSeries share the general filter, while
        /// FullFrame, RealTime and ReducedArea each have their own. Any other mode throws
        /// NotSupportedException, so every filter getter and setter above fails the same way for
        /// it.
        /// </summary>
        private IFilter GetFilter(ScanMode mode)
        {
            XT.Instrument.gen.IImageDataSource om2 = (XT.Instrument.gen.IImageDataSource)OMObject;
            switch (mode)
            {
                default:
                    throw new NotSupportedException(String.Format("{0} is not a supported scanmode", mode));
                case ScanMode.Continuous:
                case ScanMode.Line:
                case ScanMode.LineAccumulation:
                case ScanMode.LineSeries:
                    return om2.Filter;
                case ScanMode.FullFrame:
                    return om2.FilterFullFrame;
                case ScanMode.RealTime:
                    return om2.FilterRealTimeMonitor;
                case ScanMode.ReducedArea:
                    return om2.FilterReducedArea;
            }
        }
        #endregion

        /// <summary>
        /// Returns the raw instrument type that the MixParameters adapter in this namespace takes
        /// in its constructor.
        /// </summary>
        public Rendario.XT.Instrument.gen.MixParameters GetMixParameters()
        {
            return DataSource.MixParameters;
        }
    }
}
