/*
 * Simulates a fluorescence microscope. Objective distance, filter, image settings and homing state
 * are kept in fields and returned as stored, while the retractable objective, LEDs, gain and
 * exposure time are new objects on every access, so state set on them does not survive to the next
 * read. GrabImage returns a fixed resource image, and the nested control items share one value for
 * target and actual.
 */
using System;
using System.Collections.Generic;
using Common.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.Common.Types;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscope : IFluorescenceMicroscope
    {
        /// <summary>
        /// Starts at zero; the setter below replaces it without checking the objective distance
        /// limits.
        /// </summary>
        private Length objectiveDistance = new Length(0);

        private FluorescenceMicroscopeFilter fluorescenceMicroscopeFilter =
            FluorescenceMicroscopeFilter.None;

        /// <summary>
        /// The default matches the single entry in AvailableResolutions: 1024 by 884 at 8 bits.
        /// </summary>
        private FluorescenceMicroscopeImageSettings imageSettings = new FluorescenceMicroscopeImageSettings(1024, 884, FluorescenceMicroscopeBitsPerPixel.r8);
        private ISessionInformation sessionInfo;
        /// <summary>
        /// Holds the enum's default value until Home sets it to Homed, and no member sets it back.
        /// </summary>
        private FluorescenceMicroscopeHomingState homingState;

        public FluorescenceMicroscope(ISessionInformation sessionInfo)
        {
            this.sessionInfo = sessionInfo;
        }

        public bool IsAvailable { get { return true; } }

        public Length HorizontalFieldWidth { get { return new Length(170, SIPrefix.micro); } }

        /// <summary>
        /// A new RetractableDevice is created on every get, so callers should keep the instance
        /// they are working with.
        /// </summary>
        public IRetractableDevice RetractableObjective { get { return new RetractableDevice(sessionInfo, RetractableDeviceType.OpticalMicroscope); } }

        public Limits<Length> ObjectiveDistancePhysicalLimits
        {
            get { return new Limits<Length>(new Length(0), new Length(10, SIPrefix.milli)); }
        }

        /// <summary>
        /// The logical limits equal the physical ones, 0 to 10 mm.
        /// </summary>
        public Limits<Length> ObjectiveDistanceLogicalLimits
        {
            get { return new Limits<Length>(new Length(0), new Length(10, SIPrefix.milli)); }
        }

        public ScanResolution[] AvailableResolutions { get { return new ScanResolution[] { new ScanResolution(1024, 884, 8) }; } }

        public Angle BeamTiltAngle { get { return new Angle(180, AngleUnit.degree); } }

        public FluorescenceMicroscopeHomingState HomingState { get { return homingState; } }

        public Length ObjectiveDistance
        {
            get { return objectiveDistance; }
            set { objectiveDistance = value; }
        }

        public FluorescenceMicroscopeFilter FluorescenceMicroscopeFilter
        {
            get { return fluorescenceMicroscopeFilter; }
            set { fluorescenceMicroscopeFilter = value; }
        }

        /// <summary>
        /// Builds a fresh dictionary with four new Led instances, Blue, Green, Red and White, on
        /// each read.
        /// </summary>
        public IReadOnlyDictionary<FluorescenceMicroscopeLedType, ILed> Leds
        {
            get
            {
                Dictionary<FluorescenceMicroscopeLedType, ILed> leds = new Dictionary<FluorescenceMicroscopeLedType, ILed>();
                leds[FluorescenceMicroscopeLedType.Blue] = new FluorescenceMicroscope.Led();
                leds[FluorescenceMicroscopeLedType.Green] = new FluorescenceMicroscope.Led();
                leds[FluorescenceMicroscopeLedType.Red] = new FluorescenceMicroscope.Led();
                leds[FluorescenceMicroscopeLedType.White] = new FluorescenceMicroscope.Led();
                return leds;
            }
        }

        public FluorescenceMicroscopeImageSettings GetImageSettings()
        {
            return this.imageSettings;
        }

        /// <summary>
        /// Stores the reference as given, without checking it against AvailableResolutions.
        /// </summary>
        public void SetImageSettings(FluorescenceMicroscopeImageSettings settings)
        {
            this.imageSettings = settings;
        }

        /// <summary>
        /// Each get returns a new CameraGain at 50%, so a TargetValue set on one instance is not
        /// seen through the next get.
        /// </summary>
        public SAL.FluorescenceMicroscope.ICameraGain Gain
        {
            get { return new CameraGain(); }
        }

        public SAL.FluorescenceMicroscope.ICameraExposureTime ExposureTime
        {
            get { return new CameraExposureTime(); }
        }

        public void Home()
        {
            homingState = FluorescenceMicroscopeHomingState.Homed;
        }

        public IAdornedImageStream GrabAdornedImageStream(bool setActiveBeamInQuad, int quad)
        {
            throw new NotImplementedException();
        }

        public IAdornedImageStream GrabAdornedImageStream()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both overloads ignore their arguments and wrap the same resource image with a new
        /// Memento, new MetadataQuantified and string.Empty.
        /// </summary>
        public AdornedImage GrabImage(bool setActiveBeamInQuad, int quad)
        {
            return new AdornedImage(new RawImage(Resource.rendario_electron1_1024), new Memento(), new MetadataQuantified(), string.Empty);
        }

        public AdornedImage GrabImage()
        {
            return new AdornedImage(new RawImage(Resource.rendario_electron1_1024), new Memento(), new MetadataQuantified(), string.Empty);
        }

        private class CameraExposureTime : ControlItemBase<Time>, SAL.FluorescenceMicroscope.ICameraExposureTime
        {
            /// <summary>
            /// The limits are 0 to 1000 and the start value is 0.2, all in Time's default unit.
            /// </summary>
            public CameraExposureTime()
            {
                this.max = new Time(1000);
                this.min = new Time(0);
                internalValue = new Time(0.2);
            }
        }

        private class CameraGain : ControlItemBase<Percent>, SAL.FluorescenceMicroscope.ICameraGain
        {
            public CameraGain()
            {
                this.max = new Percent(100, PercentType.Percentage);
                this.min = new Percent(0, PercentType.Percentage);
                internalValue = new Percent(50, PercentType.Percentage);
            }
        }

        private class LedBrightness : ControlItemBase<Percent>, SAL.FluorescenceMicroscope.ILedBrightness
        {
            public LedBrightness()
            {
                this.max = new Percent(100, PercentType.Percentage);
                this.min = new Percent(0, PercentType.Percentage);
                internalValue = new Percent(50, PercentType.Percentage);
            }
        }

        /// <summary>
        /// Implements the control-item shape shared by gain, exposure, brightness and emission.
        /// ActualValue and TargetValue read the same field, so a new target is at once also the
        /// actual value. IsControllable and IsAvailable are fixed at true.
        /// </summary>
        private class ControlItemBase<T>
        {
            protected T max, min;
            protected T internalValue;

            public T ActualValue
            {
                get
                {
                    return internalValue;
                }
            }

            public T TargetValue
            {
                get
                {
                    return internalValue;
                }
                // Raises ActualValueChanged and then TargetValueChanged with the new value, which
                // is not clamped. Setting 150 on a gain with limits 0 to 100 stores 150 and
                // reports 150 in both events.
                set
                {
                    internalValue = value;
                    ActualValueChanged?.Invoke(this, new EventArgs<T>(internalValue));
                    TargetValueChanged?.Invoke(this, new EventArgs<T>(internalValue));
                }
            }

            public bool IsControllable
            {
                get
                {
                    return true;
                }
            }

            public Limits<T> LogicalLimits
            {
                get
                {
                    return new Limits<T>(this.min, this.max);
                }
            }

            public bool IsAvailable
            {
                get
                {
                    return true;
                }
            }

            public event EventHandler<EventArgs<T>> ActualValueChanged;
            public event EventHandler<EventArgs<T>> TargetValueChanged;
            public event EventHandler<EventArgs<bool>> ControllableChanged;
            public event EventHandler<EventArgs<Limits<T>>> LogicalLimitsChanged;
        }

        /// <summary>
        /// Reads false until a target is set, because the value in the inherited field is a bool
        /// left at its default.
        /// </summary>
        private class IsEmissionOn : ControlItemBase<bool>, SAL.FluorescenceMicroscope.ILedEmissionIsOn
        {
            protected bool internalMin;
            protected bool internalMax = true;
            protected bool actualValue;
        }

        /// <summary>
        /// Each property get creates a new control item, so emission or brightness set through one
        /// read is lost on the next.
        /// </summary>
        private class Led : ILed
        {
            public SAL.FluorescenceMicroscope.ILedEmissionIsOn IsEmissionOn
            {
                get { return new FluorescenceMicroscope.IsEmissionOn(); }
            }

            public SAL.FluorescenceMicroscope.ILedBrightness Brightness
            {
                get { return new FluorescenceMicroscope.LedBrightness(); }
            }
        }
    }
}
