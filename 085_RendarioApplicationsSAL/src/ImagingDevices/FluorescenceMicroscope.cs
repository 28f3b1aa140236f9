/*
 * Exposes a fluorescence microscope through one facade class that delegates to helper objects,
 * each bound to an object-model path on the shared session. The constructor builds every helper at
 * once, and the properties read or write through them. Image grabbing can switch a quadrant's
 * dual-beam view to the infrared beam, then attaches the camera detector to that quadrant's data
 * source, starts a frame grab and wraps the raw image with metadata from the source memento.
 * Homing states, LEDs and filter names are mapped between object-model types or strings and this
 * library's types.
 */
using Common.Metadata;
using Rendario.Applications.SAL.Boundaries;
using Rendario.Applications.SAL.FluorescenceMicroscope;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.ImagingDevices.ObjectModel;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Applications.SAL.Tools;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;
using Rendario.XT.Gui.gen;
using Rendario.XT.ViewServer.gen;
using Rendario.Imaging;
using Rendario.Imaging.gen;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Imaging;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscope : IFluorescenceMicroscope, IImagingDevice
    {
        /// <summary>
        /// Object-model paths that Initialize passes to the single-value control items; the LED,
        /// homing, data source and detector paths are kept in their own helper classes.
        /// </summary>
        private const string microscopeBeamTiltAngleName = "Instrument.Options.FluorescenceMicroscope.BeamTiltAngle";
        private const string microscopeExposureTimeName = "Instrument.Detectors.BaslerCamera.ExposureTime";
        private const string microscopeFilterCubeName = "Instrument.Options.FluorescenceMicroscope.FilterCube";
        private const string microscopeGainName = "Instrument.Detectors.BaslerCamera.Gain";
        private const string microscopeHorizontalFieldWidthName = "Instrument.Options.FluorescenceMicroscope.HorizontalFieldWidth";
        /// <summary>
        /// Quadrant used by the parameterless GrabImage. Quadrants are 1-based because imaging
        /// indexes its data sources with quad - 1, so 4 selects the last of the four.
        /// </summary>
        private const int DEFAULT_FLM_QUAD = 4;

        private readonly Infrastructure.ISessionInformation sessionInfo;
        private FluorescenceMicroscopeLedControl microscopeLedControl;
        private FluorescenceMicroscopeNavigation microscopeNavigation;
        private Infrastructure.ObjectModelParameterFloat microscopeBeamTiltAngle;
        private ICameraExposureTime microscopeExposureTime;
        private Infrastructure.ObjectModelControlItemStringState microscopeFilterCube;
        private ICameraGain microscopeGain;
        private FluorescenceMicroscopeImaging microscopeImaging;
        private FluorescenceMicroscopeResolutions microscopeResolutions;
        private FluorescenceMicroscopeScanning microscopeScanning;
        private RetractableDevices.FluorescenceMicroscopeObjective retractableObjective;
        private FluorescenceMicroscopeHoming microscopeHoming;
        private Infrastructure.ObjectModelControlItemFloat microscopeHorizontalFieldWidth;
        /// <summary>
        /// Timeout handed to every grab; the imaging helper converts it to double for the image
        /// request.
        /// </summary>
        private readonly Time TIMEOUT = new Time(600);

        /// <summary>
        /// Initialize runs inside the constructor, so every helper field is set before any member
        /// below can dereference it.
        /// </summary>
        public FluorescenceMicroscope(Infrastructure.ISessionInformation sessionInfo)
        {
            this.sessionInfo = sessionInfo;
            this.Initialize();
        }

        #region Members of IImagingDevice

        /// <summary>
        /// Gets the availability of this camera.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        public bool IsAvailable
        {
            get
            {
                // Stops at the first helper that is not available. The imaging and LED helpers
                // each check several object-model items themselves.
                return this.retractableObjective.IsAvailable &&
                        this.microscopeResolutions.IsAvailable &&
                        this.microscopeNavigation.IsAvailable &&
                        this.microscopeImaging.IsAvailable &&
                        this.microscopeLedControl.IsAvailable &&
                        this.microscopeBeamTiltAngle.IsAvailable &&
                        this.microscopeHoming.IsAvailable &&
                        this.microscopeGain.IsAvailable &&
                        this.microscopeExposureTime.IsAvailable &&
                        this.microscopeHorizontalFieldWidth.IsAvailable;
            }
        }

        #endregion Members of IImagingDevice

        #region Members of IFluorescenceMicroscope

        /// <summary>
        /// Gets the retractable objective of this Fluorescence microscope.
        /// </summary>
        /// <value>The retractable objective.</value>
        public RetractableDevices.IRetractableDevice RetractableObjective
        {
            get { return this.retractableObjective; }
        }

        /// <summary>
        /// Gets the objective distance physical limitations.
        /// </summary>
        /// <value>The objective distance physical limitations.</value>
        public Limits<Length> ObjectiveDistancePhysicalLimits
        {
            get
            {
                return this.microscopeNavigation.GetPositionLimitsPhysical();
            }
        }

        /// <summary>
        /// Gets the objective distance logical limitations.
        /// </summary>
        /// <value>The objective distance logical limitations.</value>
        public Limits<Length> ObjectiveDistanceLogicalLimits
        {
            get
            {
                return this.microscopeNavigation.GetPositionLimitsLogical();
            }
        }

        /// <summary>
        /// Gets or sets the objective distance.
        /// </summary>
        /// <value>The objective distance.</value>
        public Length ObjectiveDistance
        {
            get { return this.microscopeNavigation.ActualObjectiveDistance; }
            // Setting starts a move through navigation, while the getter reads the actual distance
            // back from navigation rather than the last value set.
            set { this.microscopeNavigation.Move(value); }
        }

        /// <summary>
        /// Gets or sets the selected Fluorescence Microscope filter.
        /// </summary>
        /// <value>The Fluorescence Microscope filter</value>
        public FluorescenceMicroscopeFilter FluorescenceMicroscopeFilter
        {
            // The filter cube state is a string; reading converts it and throws
            // NotSupportedException for any string other than Reflection, Fluorescence or Unknown.
            get { return this.FluorescenceMicroscopeFilterXtToSal(this.microscopeFilterCube.State); }
            // Writing picks the matching string from the control's available states, so a filter
            // that the control does not list throws instead of being written.
            set { this.microscopeFilterCube.State = this.FluorescenceMicroscopeFilterSalToXt(value); }
        }

        /// <summary>
        /// Gets the available LEDs of the Fluorescence Microscope.
        /// </summary>
        /// <value>The LED dictionary</value>
        public IReadOnlyDictionary<FluorescenceMicroscopeLedType, ILed> Leds
        {
            get { return this.microscopeLedControl.Leds; }
        }

        /// <summary>
        /// Gets the Fluorescence Microscope image settings.
        /// </summary>
        /// <returns>The Fluorescence Microscope image settings</returns>
        public FluorescenceMicroscopeImageSettings GetImageSettings()
        {
            return this.microscopeScanning.GetImageSettings();
        }

        /// <summary>
        /// Sets the Fluorescence Microscope image settings.
        /// </summary>
        /// <param name="settings">Fluorescence Microscope image settings</param>
        public void SetImageSettings(FluorescenceMicroscopeImageSettings settings)
        {
            this.microscopeScanning.SetImageSettings(settings);
        }

        /// <summary>
        /// Gets the available resolutions.
        /// </summary>
        /// <value>The available resolutions.</value>
        public ScanResolution[] AvailableResolutions
        {
            // ToArray builds a new array on each call, so changing the result does not affect the
            // resolutions helper.
            get { return this.microscopeResolutions.AvailableResolutions.ToArray(); }
        }

        /// <summary>
        /// Gets the horizontal field width of the Fluorescence Microscope.
        /// </summary>
        /// <value>The horizontal field width of the Fluorescence Microscope.</value>
        public Length HorizontalFieldWidth
        {
            // Wraps the raw object-model value in a Length; no unit conversion takes place here.
            get { return new Length(this.microscopeHorizontalFieldWidth.ActualValue); }
        }

        /// <summary>
        /// Gets the beam tilt angle of the Fluorescence Microscope
        /// </summary>
        /// <value>The beam tilt angle of the Fluorescence Microscope.</value>
        public Angle BeamTiltAngle
        {
            // Same pattern as HorizontalFieldWidth, but the value comes from a parameter rather
            // than a control item.
            get { return new Angle(this.microscopeBeamTiltAngle.ActualValue); }
        }

        /// <summary>
        /// Gets the homing state of the Fluorescence Microscope.
        /// </summary>
        /// <value>The homing state of the Fluorescence Microscope.</value>
        public FluorescenceMicroscopeHomingState HomingState
        {
            get { return this.microscopeHoming.HomingState; }
        }

        /// <summary>
        /// Gets the gain of the Fluorescence Microscope Camera.
        /// </summary>
        /// <value>The gain of the Fluorescence Microscope Camera</value>
        public ICameraGain Gain
        {
            get { return this.microscopeGain; }
        }

        /// <summary>
        /// Gets the exposure time of the Fluorescence Microscope Camera.
        /// </summary>
        /// <value>The exposure time of the Fluorescence Microscope Camera</value>
        public ICameraExposureTime ExposureTime
        {
            get { return this.microscopeExposureTime; }
        }

        #endregion Members of IFluorescenceMicroscope

        #region Members of IMicroscope

        /// <summary>
        /// Executes the homing procedure - moves the retractable device to its known position
        /// and performs mechanical stage homing.
        /// </summary>
        public void Home()
        {
            this.microscopeHoming.Home();
        }

        /// <summary>
        /// Adorned image streams are not supported by the Fluorescence Microscope camera.
        /// </summary>
        /// <param name="setActiveBeamInQuad">
        /// If true, the the function changes the active beam on the beam split
        /// UI from the quadrant requested.
        /// </param>
        /// <param name="quad">The quadrant within the UI to grab the image.</param>
        public IAdornedImageStream GrabAdornedImageStream(bool setActiveBeamInQuad, int quad)
        {
            // Throws whatever the arguments are; images are only available one at a time through
            // GrabImage.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adorned image streams are not supported by the Fluorescence Microscope camera.
        /// </summary>
        public IAdornedImageStream GrabAdornedImageStream()
        {
            // Throws like the overload above.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Grab an image from specified quadrant on screen..
        /// </summary>
        /// <param name="setActiveBeamInQuad">
        /// If true, the the function changes the active beam on the beam split
        /// UI from the quadrant requested.
        /// </param>
        /// <param name="quad">The quadrant within the UI to grab the image.</param>
        /// <returns>An adorned image of the Fluorescence Microscope camera.</returns>
        public Rendario.Imaging.AdornedImage GrabImage(bool setActiveBeamInQuad, int quad)
        {
            // Passes the fixed TIMEOUT and reorders the arguments to match the imaging helper's
            // timeout, quad and setActiveBeamInQuad order.
            return this.microscopeImaging.GrabImage(this.TIMEOUT, quad, setActiveBeamInQuad);
        }

        /// <summary>
        /// Grab an image from FLM
        /// </summary>
        /// <returns>An adorned image of the Fluorescence Microscope camera.</returns>
        public Rendario.Imaging.AdornedImage GrabImage()
        {
            // Switches the active beam and grabs from quadrant 4, which maps to flmDataSources[3]
            // and the path Instrument.DataSources.DataSource16.
            return this.GrabImage(true, DEFAULT_FLM_QUAD);
        }

        #endregion Members of IMicroscope

        /// <summary>
        /// Builds every helper from the same session. Except for scanning before imaging, the order
        /// does not matter, because none of the other helpers takes another as an argument.
        /// </summary>
        private void Initialize()
        {
            this.retractableObjective = new RetractableDevices.FluorescenceMicroscopeObjective(this.sessionInfo);
            this.microscopeResolutions = new FluorescenceMicroscopeResolutions(this.sessionInfo);
            this.microscopeNavigation = new FluorescenceMicroscopeNavigation(this.sessionInfo);
            this.microscopeLedControl = new FluorescenceMicroscopeLedControl(this.sessionInfo);

            this.microscopeFilterCube = new Infrastructure.ObjectModelControlItemStringState(this.sessionInfo, microscopeFilterCubeName);
            this.microscopeExposureTime = new CameraExposureTime(this.sessionInfo, microscopeExposureTimeName);
            this.microscopeGain = new CameraGain(this.sessionInfo, microscopeGainName);

            this.microscopeScanning = new FluorescenceMicroscopeScanning(this.sessionInfo);

            // Scanning must already exist here, since the imaging helper is handed that instance.
            this.microscopeImaging = new FluorescenceMicroscopeImaging(this.sessionInfo, this.microscopeScanning);

            this.microscopeBeamTiltAngle = new Infrastructure.ObjectModelParameterFloat(this.sessionInfo, microscopeBeamTiltAngleName);
            this.microscopeHoming = new FluorescenceMicroscopeHoming(this.sessionInfo);
            this.microscopeHorizontalFieldWidth = new Infrastructure.ObjectModelControlItemFloat(this.sessionInfo, microscopeHorizontalFieldWidthName);
        }

        /// <summary>
        /// Returns the first available state whose text matches the requested enum. For example,
        /// Fluorescence returns "Fluorescence" only if that string is listed; otherwise the loop
        /// ends and NotSupportedException is thrown.
        /// </summary>
        private string FluorescenceMicroscopeFilterSalToXt(FluorescenceMicroscopeFilter filter)
        {
            foreach (string availableState in this.microscopeFilterCube.AvailableStates)
            {
                if ((availableState == "Reflection" && filter == FluorescenceMicroscopeFilter.Reflection) || (availableState == "Fluorescence" && filter == FluorescenceMicroscopeFilter.Fluorescence) || (availableState == "Unknown" && filter == FluorescenceMicroscopeFilter.Unknown))
                    return availableState;
            }
            throw new NotSupportedException(string.Format("Unable to convert the SAL Fluorescence Microscope Filter {0} into a XT view type.",
                                        filter));
        }

        /// <summary>
        /// Exact, case-sensitive comparison; a null or unlisted state falls through to the
        /// exception.
        /// </summary>
        private FluorescenceMicroscopeFilter FluorescenceMicroscopeFilterXtToSal(string filter)
        {
            if (filter == "Reflection")
                return FluorescenceMicroscopeFilter.Reflection;
            else if (filter == "Fluorescence")
                return FluorescenceMicroscopeFilter.Fluorescence;
            else if (filter == "Unknown")
                return FluorescenceMicroscopeFilter.Unknown;
            throw new NotSupportedException("Unable to convert the xT Fluorescence Microscope Filter " + filter + " into a SAL view type.");
        }
    }

    /// <summary>
    /// Binds to the microscope node of the object model: Home forwards the command, and HomingState
    /// translates the state it reports.
    /// </summary>
    public class FluorescenceMicroscopeHoming : ObjectModelObject
    {
        private const string microscopeHomingName = "Instrument.Options.FluorescenceMicroscope";

        private readonly Rendario.XT.Instrument.gen.IFluorescenceMicroscope OMFluorescenceMicroscopeHoming;

        public FluorescenceMicroscopeHoming(Infrastructure.ISessionInformation sessionInfo) : base(sessionInfo, microscopeHomingName)
        {
            // Resolved once in the constructor, and every later call uses this same reference.
            this.OMFluorescenceMicroscopeHoming = this.GetOMObject<Rendario.XT.Instrument.gen.IFluorescenceMicroscope>();
        }

        public FluorescenceMicroscopeHomingState HomingState
        {
            get
            {
                return this.FluorescenceMicroscopeFilterXttoSal(this.OMFluorescenceMicroscopeHoming.GetHomingState());
            }
        }

        public void Home()
        {
            this.OMFluorescenceMicroscopeHoming.Home();
        }

        /// <summary>
        /// Maps the three known object-model homing states one to one. Any other value throws
        /// NotSupportedException, so a new state reaches callers of HomingState as an exception.
        /// </summary>
        private FluorescenceMicroscopeHomingState FluorescenceMicroscopeFilterXttoSal(Rendario.XT.Instrument.gen.FluorescenceMicroscopeHomingState state)
        {
            switch (state)
            {
                case Rendario.XT.Instrument.gen.FluorescenceMicroscopeHomingState.None:
                    return FluorescenceMicroscopeHomingState.None;

                case Rendario.XT.Instrument.gen.FluorescenceMicroscopeHomingState.Performing:
                    return FluorescenceMicroscopeHomingState.Performing;

                case Rendario.XT.Instrument.gen.FluorescenceMicroscopeHomingState.Stable:
                    return FluorescenceMicroscopeHomingState.Stable;

                default:
                    throw new NotSupportedException(string.Format("Fluorescence Microscope state {0} is not supported",
                        state));
            }
        }
    }

    /// <summary>
    /// Grabs single frames from one of four quadrant data sources with the camera detector, and
    /// also reports whether all of these object-model objects are available.
    /// </summary>
    public class FluorescenceMicroscopeImaging
    {

        private readonly FluorescenceMicroscopeDataSource[] flmDataSources;
        private readonly FluorescenceMicroscopeDetector flmDetector;
        private readonly Infrastructure.ISessionInformation sessionInfo;
        private readonly FluorescenceMicroscopeScanning scanning;

        public FluorescenceMicroscopeImaging(Infrastructure.ISessionInformation sessionInfo, FluorescenceMicroscopeScanning scanning)
        {
            // One data source for each screen quadrant, built with ids 0 to 3; GrabImage reads
            // index quad - 1, so quadrants run from 1 to 4.
            this.flmDataSources = new FluorescenceMicroscopeDataSource[]{
                new FluorescenceMicroscopeDataSource(sessionInfo, 0),
                new FluorescenceMicroscopeDataSource(sessionInfo, 1),
                new FluorescenceMicroscopeDataSource(sessionInfo, 2),
                new FluorescenceMicroscopeDataSource(sessionInfo, 3)};
            this.flmDetector = new FluorescenceMicroscopeDetector(sessionInfo);
            this.sessionInfo = sessionInfo;
            this.scanning = scanning;
        }

        private class FluorescenceMicroscopeDataSource : ObjectModelObject
        {
            /// <summary>
            /// Offset added to the id to form the path: id 0 gives
            /// Instrument.DataSources.DataSource13 and id 3 gives DataSource16.
            /// </summary>
            private const int DataSourceStart = 13;
            private const string ObjectModelPath = "Instrument.DataSources.DataSource";
            public FluorescenceMicroscopeDataSource(Infrastructure.ISessionInformation sessionInfo, int dataSourceId) : base(sessionInfo, GetPath(dataSourceId))
            {
                this.ImageDataSource = this.GetOMObject<Rendario.XT.Instrument.gen.IImageDataSource>();
            }
            public Rendario.XT.Instrument.gen.IImageDataSource ImageDataSource
            {
                get;
            }
            private static string GetPath(int quad)
            {
                return ObjectModelPath + (DataSourceStart + quad).ToString();
            }
        }

        private class FluorescenceMicroscopeDetector : ObjectModelObject
        {
            private const string ObjectModelPath = "Instrument.Detectors.BaslerCamera";
            public FluorescenceMicroscopeDetector(Infrastructure.ISessionInformation sessionInfo) : base(sessionInfo, ObjectModelPath)
            {
                this.Detector = this.GetOMObject<Rendario.XT.Instrument.gen.IDetector>();
            }
            public Rendario.XT.Instrument.gen.IDetector Detector
            {
                get;
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Every data source and the detector must be available; the loop returns false at
                // the first unavailable source.
                foreach (FluorescenceMicroscopeDataSource flmDataSource in this.flmDataSources)
                {
                    if (!flmDataSource.IsAvailable)
                    {
                        return false;
                    }
                }
                return this.flmDetector.IsAvailable;
            }
        }

        public Rendario.Imaging.AdornedImage GrabImage(Time timeout, int quad, bool setActiveBeamInQuad)
        {
            if (setActiveBeamInQuad)
            {
                // Looks up the view named after the quadrant (for example "View 4"), takes its
                // DualBeam data source and makes the infrared beam active before the grab.
                var dualDatasource = (IDualBeamDataSource)(object)((IDataSources)((IView)((IViews)((IViewServer)this.sessionInfo.ViewServer).Views)[string.Format("View {0}", quad)]).Datasources)["DualBeam"];
                dualDatasource.ActiveBeam = ((IBeams)dualDatasource.Beams).InfraredBeam;
            }

            return this.GrabImage(timeout, quad);
        }

        public Rendario.Imaging.AdornedImage GrabImage(Time timeout, int quad)
        {
            // quad is 1-based, and values outside 1 to 4 raise IndexOutOfRangeException from the
            // array.
            var ds = this.flmDataSources[quad - 1].ImageDataSource;
            // The camera detector is attached before the grab starts, so the frame is taken with
            // it on this data source.
            ds.AttachDetector("All", this.flmDetector.Detector);
            ((Rendario.XT.Instrument.gen.IGrabFrameAction)ds.GrabFrame).Start(enCallType.enOSDefault);
            // Requests the image with latest-frame validation and the given timeout, then converts
            // the COM image into a RawImage.
            Rendario.Imaging.RawImage rawImage = Rendario.Imaging.RawImage.FromIRawImage2((IRawImage2)(object)((Rendario.XT.Imaging.gen.ICompositeImage)((Rendario.XT.Instrument.gen.IImageSource)ds.ImageSource).Image).GetImage(Rendario.XT.Imaging.gen.enGetImageValidation.enCheckLatestFrame, 0, (double)timeout));
            // The memento is read from the same image source and supplies both the quantified
            // metadata and the exported private data text.
            Rendario.XT.Instrument.gen.Memento memento = ((Rendario.XT.Instrument.gen.IImageSource)ds.ImageSource).Memento;
            xTPrivateDataParserClass privateDataParser = new xTPrivateDataParserClass();
            // Metadata is built with BeamType.TriMode; the imaging memento comes back through the
            // out variable.
            IMetadataQuantified metadataQuantified = Rendario.Imaging.MementoHelper.CreateMementoFromCom(((Rendario.XT.Instrument.gen.IMemento)memento).Items, BeamType.TriMode, out Rendario.Imaging.Memento imagingMetadata);
            string platformMetadata = privateDataParser.ExportPrivateData(memento, (UserMemento)null);
            // Combines the raw pixels, both metadata forms and the platform text into the returned
            // image.
            return new Rendario.Imaging.AdornedImage(rawImage, imagingMetadata, metadataQuantified, platformMetadata);
        }
    }

    /// <summary>
    /// Creates four LEDs, each from an emission switch path and a brightness path, and exposes them
    /// keyed by LED type.
    /// </summary>
    public class FluorescenceMicroscopeLedControl
    {
        private const string microscopeBlueLedEmissionIsOnName = "Instrument.Options.FluorescenceMicroscope.Emission_Blue.EmissionIsOn";
        private const string microscopeGreenYellowLedEmissionIsOnName = "Instrument.Options.FluorescenceMicroscope.Emission_GreenYellow.EmissionIsOn";
        private const string microscopeRedLedEmissionIsOnName = "Instrument.Options.FluorescenceMicroscope.Emission_Red.EmissionIsOn";
        private const string microscopeUVLedEmissionIsOnName = "Instrument.Options.FluorescenceMicroscope.Emission_UV.EmissionIsOn";
        
        private readonly string microscopeBlueLedBrightnessName = "Instrument.Options.FluorescenceMicroscope.Emission_Blue.Brightness";
        private readonly string microscopeGreenYellowLedBrightnessName = "Instrument.Options.FluorescenceMicroscope.Emission_GreenYellow.Brightness";
        private readonly string microscopeRedLedBrightnessName = "Instrument.Options.FluorescenceMicroscope.Emission_Red.Brightness";
        private readonly string microscopeUVLedBrightnessName = "Instrument.Options.FluorescenceMicroscope.Emission_UV.Brightness";

        private Dictionary<FluorescenceMicroscopeLedType, ILed> leds;

        public FluorescenceMicroscopeLedControl(Infrastructure.ISessionInformation sessionInfo)
        {
            Led blueLed = new Led(sessionInfo, microscopeBlueLedEmissionIsOnName, microscopeBlueLedBrightnessName);
            Led greenYellowLed = new Led(sessionInfo, microscopeGreenYellowLedEmissionIsOnName, microscopeGreenYellowLedBrightnessName);
            Led redLed = new Led(sessionInfo, microscopeRedLedEmissionIsOnName, microscopeRedLedBrightnessName);
            Led uvLed = new Led(sessionInfo, microscopeUVLedEmissionIsOnName, microscopeUVLedBrightnessName);
            // Each entry holds the emission switch and brightness item for one colour.
            this.leds = new Dictionary<FluorescenceMicroscopeLedType, ILed>{
                {FluorescenceMicroscopeLedType.Red, redLed},
                {FluorescenceMicroscopeLedType.GreenYellow, greenYellowLed},
                {FluorescenceMicroscopeLedType.Blue, blueLed},
                {FluorescenceMicroscopeLedType.UltravioletViolet, uvLed}
            };
        }

        public bool IsAvailable
        {
            get
            {
                // True only when both items of every LED are available; a single unavailable item
                // makes the whole control unavailable.
                return this.leds.All((l) => { return l.Value.IsEmissionOn.IsAvailable && l.Value.Brightness.IsAvailable; });

            }
        }

        public Dictionary<FluorescenceMicroscopeLedType, ILed> Leds
        {
            get
            {
                // Returns the field itself, so every caller sees the same Led objects.
                return this.leds;
            }
        }
    }

    /// <summary>
    /// Pairs the emission switch and the brightness item of one LED; both are created in the
    /// constructor and never replaced.
    /// </summary>
    public class Led : ILed
    {
        /// <summary>
        /// The parameter names mention blue, but each call passes the paths of the LED being built,
        /// for example the red paths for redLed.
        /// </summary>
        public Led(Infrastructure.ISessionInformation sessionInfo, string microscopeBlueLedEmissionIsOnName, string microscopeBlueLedBrightnessName)
        {
            this.IsEmissionOn = new LedEmissionIsOn(sessionInfo, microscopeBlueLedEmissionIsOnName);
            this.Brightness = new LedBrightness(sessionInfo, microscopeBlueLedBrightnessName);
        }

        public ILedEmissionIsOn IsEmissionOn
        {
            get;
        }

        public ILedBrightness Brightness
        {
            get;
        }
    }
}
