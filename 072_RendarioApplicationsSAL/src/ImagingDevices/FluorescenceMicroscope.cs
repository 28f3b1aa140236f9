/*
 * Presents a fluorescence microscope that reports itself unavailable and throws
 * NotSupportedException from every other member except the constructor. It keeps no state, so call
 * order does not matter. Callers reach it through ImagingDevicesFunctionGroup and avoid the
 * exceptions by reading IsAvailable first.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.FluorescenceMicroscope;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;
using Rendario.Applications.SAL.SharedDataTypes;
using Rendario.Common.Quantities;
using Common.Imaging;
using Rendario.Imaging;
using Common.ImageProcessing;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscope : IFluorescenceMicroscope, IImagingDevice
    {
        /// <summary>
        /// The session information is accepted but not stored, so construction contacts no
        /// instrument object.
        /// </summary>
        public FluorescenceMicroscope(ISessionInformation sessionInfo)
        {
        }

        /// <summary>
        /// This is the only member that returns normally, and the false value lets callers skip the
        /// device before anything below throws.
        /// </summary>
        public bool IsAvailable => false;

        public Length HorizontalFieldWidth => throw new NotSupportedException();

        public IRetractableDevice RetractableObjective => throw new NotSupportedException();

        public Limits<Length> ObjectiveDistancePhysicalLimits => throw new NotSupportedException();

        public Limits<Length> ObjectiveDistanceLogicalLimits => throw new NotSupportedException();

        public ScanResolution[] AvailableResolutions => throw new NotSupportedException();

        public Angle BeamTiltAngle => throw new NotSupportedException();

        public FluorescenceMicroscopeHomingState HomingState => throw new NotSupportedException();

        /// <summary>
        /// The getter and the setter both throw, so assigning a distance fails just as reading it
        /// does and changes nothing.
        /// </summary>
        public Length ObjectiveDistance { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public FluorescenceMicroscopeFilter FluorescenceMicroscopeFilter { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IReadOnlyDictionary<FluorescenceMicroscopeLedType, ILed> Leds => throw new NotSupportedException();

        /// <summary>
        /// Settings can be neither read nor written, so no get-modify-set round trip is possible.
        /// </summary>
        public FluorescenceMicroscopeImageSettings GetImageSettings()
        {
            throw new NotSupportedException();
        }

        public void SetImageSettings(FluorescenceMicroscopeImageSettings settings)
        {
            throw new NotSupportedException();
        }

        public ICameraGain Gain => throw new NotSupportedException();

        public ICameraExposureTime ExposureTime => throw new NotSupportedException();

        public void Home()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All four grab methods, stream and single image, with or without arguments, throw alike
        /// whatever quad or beam flag is passed.
        /// </summary>
        public IAdornedImageStream GrabAdornedImageStream(bool setActiveBeamInQuad, int quad)
        {
            throw new NotSupportedException();
        }

        public IAdornedImageStream GrabAdornedImageStream()
        {
            throw new NotSupportedException();
        }

        public AdornedImage GrabImage(bool setActiveBeamInQuad, int quad)
        {
            throw new NotSupportedException();
        }

        public AdornedImage GrabImage()
        {
            throw new NotSupportedException();
        }
    }
}
