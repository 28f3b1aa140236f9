/*
 * Exposes one object-model image data source: starting and stopping acquisition, reading state,
 * gain, offset, LUT values and filters, selecting the active beam in a view, and fetching images
 * and mementos. Members cast the underlying object on each call rather than caching it, so reads
 * and writes go to the instrument. Instrument enums are translated to SAL types, with unknown
 * states or scan modes rejected by exceptions. Both GetImage overloads share a retry scheme that
 * may start the scan before a second attempt, and two private handlers turn instrument
 * notifications into events.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using Rendario.Applications.SAL.Imaging;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Imaging;
using Rendario.Imaging.gen;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Applications.SAL.Infrastructure;
using RawImage = Rendario.Imaging.RawImage;

namespace Rendario.Applications.SAL.Imaging
{
    internal class OMObjectIImageDataSource : ObjectModelObject
    {
        /// <summary>
        /// Casts on every access; other members repeat the cast inline instead of using this
        /// property.
        /// </summary>
        public Rendario.XT.Instrument.gen.IImageDataSource DataSource { get { return (Rendario.XT.Instrument.gen.IImageDataSource)this.OMObject; } }

        public OMObjectIImageDataSource(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Logs the property read before fetching the value from the instrument.
        /// </summary>
        public IGrabFrameAction GrabFrameAction
        {
            get
            {
                Rendario.XT.Instrument.gen.IImageDataSource ds = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject);
                LogObjectModelPropertyGet("GrabFrameAction", "");
                return ds.GrabFrame;
            }
        }

        public IImageSource ImageSource
        {
            get
            {
                Rendario.XT.Instrument.gen.IImageDataSource ds = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject);
                LogObjectModelPropertyGet("ImageSource", "");
                return ds.ImageSource;
            }
        }

        /// <summary>
        /// Start and Stop log the call first, so the log records the attempt even when the
        /// instrument call throws.
        /// </summary>
        public void Start()
        {
            Rendario.XT.Instrument.gen.IImageDataSource ds = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject);

            LogObjectModelMethodCall("Start");
            ds.Start();
        }

        public void Stop()
        {
            Rendario.XT.Instrument.gen.IImageDataSource ds = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject);
            LogObjectModelMethodCall("Stop");
            ds.Stop();
        }

        /// <summary>
        /// The view is looked up by name and its data source registered as "DualBeam"; the visible
        /// beam type maps to the optical beam, and any other unlisted type throws without changing
        /// the active beam.
        /// </summary>
        public void SetActiveBeamInQuad(string viewName, BeamType imagingSourceType)
        {
            var dualBeam = ((IDualBeamDataSource)((IViewServer)fw.ViewServer).Views[viewName].Datasources["DualBeam"]);
            switch (imagingSourceType)
            {
                case BeamType.BeamType_Electron:
                    dualBeam.ActiveBeam = dualBeam.Beams.ElectronBeam;
                    break;
                case BeamType.BeamType_Infrared:
                    dualBeam.ActiveBeam = dualBeam.Beams.InfraredBeam;
                    break;
                case BeamType.BeamType_Ion:
                    dualBeam.ActiveBeam = dualBeam.Beams.IonBeam;
                    break;
                case BeamType.BeamType_Visible:
                    dualBeam.ActiveBeam = dualBeam.Beams.OpticalBeam;
                    break;
                default:
                    throw new SALImagingException($"{imagingSourceType} is a not supported beam type");
            }
        }

        /// <summary>
        /// Running, Ready and Stopped map to Acquiring, Ready and Inactive; any other instrument
        /// state throws, unlike the state-change handler below, which falls back to Inactive.
        /// </summary>
        public ImageDataSourceState GetState()
        {
            ImageDataSourceState state;

            enDataSourceState xtState = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).State;

            switch (xtState)
            {
                case enDataSourceState.enDataSourceState_Running:
                    state = ImageDataSourceState.Acquiring;
                    break;
                case enDataSourceState.enDataSourceState_Ready:
                    state = ImageDataSourceState.Ready;
                    break;
                case enDataSourceState.enDataSourceState_Stopped:
                    state = ImageDataSourceState.Inactive;
                    break;
                default:
                    throw new SALImagingException(string.Format("Unsupported ImageDataSource state '{0}'", xtState));
            }
            return state;
        }

        /// <summary>
        /// Reads the current value of the gain control item; SetGain instead sets a target value
        /// through a synchronous call.
        /// </summary>
        public double Gain()
        {
            IControlItemFloat gain = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).Gain as IControlItemFloat;
            return gain.Value;
        }

        public void SetGain(double value)
        {
            IControlItemFloat gain = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).Gain as IControlItemFloat;
            gain.SetTargetValue(value, enCallType.enCallType_Synchronous);
        }

        /// <summary>
        /// Offset and SetOffset follow the same pattern as Gain and SetGain.
        /// </summary>
        public double Offset()
        {
            IControlItemFloat offset = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).Offset as IControlItemFloat;
            return offset.Value;
        }

        public void SetOffset(double value)
        {
            IControlItemFloat offset = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).Offset as IControlItemFloat;
            offset.SetTargetValue(value, enCallType.enCallType_Synchronous);
        }

        /// <summary>
        /// The filter object is chosen by scan mode through GetFilter, and filter types are
        /// converted between SAL and instrument enums in both directions.
        /// </summary>
        public Rendario.Applications.SAL.Imaging.FilterType GetFilterType(Rendario.Applications.SAL.ScanMode mode)
        {
            return ConvertFilterType.ConvertToSALType(GetFilter(mode).Type);
        }

        public void SetFilterType(Rendario.Applications.SAL.ScanMode mode, Rendario.Applications.SAL.Imaging.FilterType ft)
        {
            GetFilter(mode).Type = ConvertFilterType.ConvertToInstrumentType(ft);
        }

        /// <summary>
        /// Reads the setting for the requested filter type, which need not be the type currently
        /// active on that filter.
        /// </summary>
        public int GetFilterSetting(Rendario.Applications.SAL.ScanMode mode, Rendario.Applications.SAL.Imaging.FilterType ft)
        {
            return GetFilter(mode).get_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft));
        }

        public void SetFilterSetting(Rendario.Applications.SAL.ScanMode mode, Rendario.Applications.SAL.Imaging.FilterType ft, int count)
        {
            IFilter filter = GetFilter(mode);
            // When the filter for this mode is of type None the request is ignored without error;
            // otherwise the count is stored under the requested type, not the filter's current
            // one.
            if (filter.Type != enFilterType.enFilterType_None)
                filter.set_FilterSetting(ConvertFilterType.ConvertToInstrumentType(ft), count);
        }

        public void RestartFilter()
        {
            ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).RestartFilter();
        }

        /// <summary>
        /// Makes at most two attempts and catches only COMException; a failure on the retry
        /// propagates to the caller.
        /// </summary>
        public Rendario.Imaging.RawImage GetImage(GetImageValidation val, int framecount, double timeout)
        {
            IRawImage2 returnImage;
            try
            {
                SalLogger.Log("Getting image for Validation: " + val.ToString() + " Framecount: " + framecount.ToString() + " and Timeout: " + timeout.ToString());
                returnImage = (IRawImage2)((ICompositeImage)ImageSource.Image).GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            catch (COMException e)
            {
                // The scan is started only when the source is not acquiring and the validation
                // relies on the image start signal; for any other validation the retry happens
                // with the state left as it is.
                if (GetState() != ImageDataSourceState.Acquiring && val == GetImageValidation.Validation_Instance_Based_On_Image_Start_Signal)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + e?.ToString());
                // Now wait a moment before trying again
                Sleeping.Sleep(100);
                // The retry repeats the request with identical arguments after the 100 ms pause.
                returnImage = (IRawImage2)((ICompositeImage)ImageSource.Image).GetImage(ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            return RawImage.FromIRawImage2(returnImage);
        }


        /// <summary>
        /// Same two-attempt scheme as the full-image GetImage, applied to a partial image.
        /// </summary>
        public Rendario.Imaging.RawImage GetImage(GetImageValidation val, int framecount, double timeout, Rectangle reducedAreaRectangle)
        {
            // Rectangle edges are copied as coordinates, with Right and Bottom being X+Width and
            // Y+Height; Rectangle(10, 20, 100, 50) gives left 10, top 20, right 110, bottom 70.
            tagRECT rect = new tagRECT();
            rect.top = reducedAreaRectangle.Top;
            rect.bottom = reducedAreaRectangle.Bottom;
            rect.left = reducedAreaRectangle.Left;
            rect.right = reducedAreaRectangle.Right;
            IRawImage2 returnImage;
            try
            {
                SalLogger.Log("Getting rectangle image for Validation: " + val.ToString() + " Framecount: " + framecount.ToString() + " and Timeout: " + timeout.ToString());
                // rect is passed by reference, and the retry below passes the same variable again.
                returnImage = (IRawImage2)((ICompositeImage)ImageSource.Image).GetPartialImage(ref rect, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            catch (COMException e)
            {
                if (GetState() != ImageDataSourceState.Acquiring && val == GetImageValidation.Validation_Instance_Based_On_Image_Start_Signal)
                {
                    SalLogger.LogError("Scan was not running during image get, starting the scan.");
                    Start();
                }
                SalLogger.LogError("Initial image get failed, retrying: " + e?.ToString());
                // Now wait a moment before trying again
                Sleeping.Sleep(100);
                returnImage = (IRawImage2)((ICompositeImage)ImageSource.Image).GetPartialImage(ref rect, ConvertGetImageValidation.ConvertToInstrumentType(val), framecount, timeout);
            }
            return RawImage.FromIRawImage2(returnImage);
        }

        /// <summary>
        /// Takes a copy from the image source rather than the live composite image that GetImage
        /// uses, and unwraps it to an IRawImage2 before conversion.
        /// </summary>
        public Rendario.Imaging.RawImage GetImageCopy()
        {
            var persistableImage = (IPersistableImage)ImageSource.GetImageCopy();
            var rawImage2 = (IRawImage2) persistableImage.Image;
            return RawImage.FromIRawImage2(rawImage2);
        }

        /// <summary>
        /// Converts the instrument memento's items, tagged with the data source's beam type
        /// translated to its SAL form, into a SAL memento.
        /// </summary>
        public Rendario.Imaging.Memento GetMemento()
        {
            Rendario.XT.Instrument.gen.Memento xtMemento= this.ImageSource.Memento;
            Rendario.Imaging.Memento salMemento = new Rendario.Imaging.Memento();
            Rendario.XT.Instrument.gen.IImageDataSource dataSource = (Rendario.XT.Instrument.gen.IImageDataSource)this.OMObject;
            MementoHelper.CreateMementoFromCom(xtMemento.Items,
                Applications.SAL.Infrastructure.BeamTypeHelper.GetSALBeamType(dataSource.BeamType),
                out salMemento);
            return salMemento;
        }

        /// <summary>
        /// Backing delegate for StartAcquiring; the explicit accessors only forward subscriptions
        /// to it.
        /// </summary>
        private event EventHandler<Rendario.EventArgs<ImageDataSourceState>> startAcquiring;

        public event EventHandler<Rendario.EventArgs<ImageDataSourceState>> StartAcquiring
        {
            add { startAcquiring += value; }
            remove { startAcquiring -= value; }
        }

        /// <summary>
        /// Raised for every state change, not only entry to Acquiring; the new state travels in the
        /// event data, and an unrecognized state is reported as Inactive instead of throwing as
        /// GetState does.
        /// </summary>
        private void imageDataSourceEvents_OnStateChanged(enDataSourceState State)
        {
            ImageDataSourceState salImageDataSourceState = ImageDataSourceState.Inactive;
            switch (State)
            {
                case enDataSourceState.enDataSourceState_Running:
                    salImageDataSourceState = ImageDataSourceState.Acquiring;
                    break;
                case enDataSourceState.enDataSourceState_Ready:
                    salImageDataSourceState = ImageDataSourceState.Ready;
                    break;
                case enDataSourceState.enDataSourceState_Stopped:
                    salImageDataSourceState = ImageDataSourceState.Inactive;
                    break;
            }
            if (this.startAcquiring != null)
            {
                Rendario.EventArgs<ImageDataSourceState> e = new Rendario.EventArgs<ImageDataSourceState>(salImageDataSourceState);
                this.startAcquiring(this, e);
            }
        }

        /// <summary>
        /// The three LUT readers fetch the current value of the brightness, contrast and gamma
        /// control items.
        /// </summary>
        public double GetDigitalBrightness()
        {
            var digitalBrightnessControlItemFloat = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalBrightness;
            IControlItemFloat digBrightness = digitalBrightnessControlItemFloat as IControlItemFloat;
            return digBrightness.Value;
        }

        public double GetDigitalContrast()
        {
            var digitalContrastControlItemFloat = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalContrast;
            IControlItemFloat digContrast = digitalContrastControlItemFloat as IControlItemFloat;
            return digContrast.Value;
        }

        public double GetDigitalGamma()
        {
            IControlItemFloat gamma = ((Rendario.XT.Instrument.gen.IImageDataSource)OMObject).LUT.DigitalGamma as IControlItemFloat;
            return gamma.Value;
        }


        private event EventHandler<AttachedDetectorEventArgs> attachedDetectorChanged;

        public event EventHandler<AttachedDetectorEventArgs> AttachedDetectorChanged
        {
            add { attachedDetectorChanged += value; }
            remove { attachedDetectorChanged -= value; }
        }

        /// <summary>
        /// The local copy keeps the null check and the call on the same delegate, even if a
        /// subscriber is removed in between.
        /// </summary>
        void imageDataSource_OnAttachedDetectorChanged()
        {
            EventHandler<AttachedDetectorEventArgs> handler = attachedDetectorChanged;
            if (handler != null)
            {
                handler(this, new AttachedDetectorEventArgs());
            }
        }

        /// <summary>
        /// PartialArea, Spot, LineScan and RealTime share the general filter, while FullFrame,
        /// ReducedArea and RealTimeMonitor each have their own; any other mode throws
        /// NotSupportedException.
        /// </summary>
        private IFilter GetFilter(Rendario.Applications.SAL.ScanMode mode)
        {
            Rendario.XT.Instrument.gen.IImageDataSource ds = (Rendario.XT.Instrument.gen.IImageDataSource)OMObject;
            IFilter filter;
            switch (mode)
            {
                case Applications.SAL.ScanMode.FullFrame:
                    filter = ds.FilterFullFrame;
                    break;
                case Applications.SAL.ScanMode.ReducedArea:
                    filter = ds.FilterReducedArea;
                    break;
                case Applications.SAL.ScanMode.PartialArea:
                case Applications.SAL.ScanMode.Spot:
                case Applications.SAL.ScanMode.LineScan:
                case Applications.SAL.ScanMode.RealTime:
                    filter = ds.Filter;
                    break;
                case Applications.SAL.ScanMode.RealTimeMonitor:
                    filter = ds.FilterRealTimeMonitor;
                    break;
                default:
                    throw new System.NotSupportedException(String.Format("{0} is not a supported scanmode", mode));
            }
            return filter;
        }

        /// <summary>
        /// Returns the instrument object itself, untranslated; the MixParameters class in this
        /// namespace wraps this type.
        /// </summary>
        public Rendario.XT.Instrument.gen.MixParameters GetMixParameters()
        {
            Rendario.XT.Instrument.gen.IImageDataSource ds = (Rendario.XT.Instrument.gen.IImageDataSource)OMObject;
            return ds.MixParameters;
        }
    }
}
