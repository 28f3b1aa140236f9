/*
 * Translates the application's lens series, Lorentz flag and optical and probe modes into
 * CalGetter enums, and maps CalGetter mode numbers back to an optical mode and sub-mode.
 * CameraCalibration uses CalGetterModeType and the ConvertEnum overloads to build its server
 * queries. Unsupported combinations throw CalibrationsAccessException instead of falling back to a
 * default.
 */
using System;
using Rendario.Applications.Common.Uec;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;
using CalGetterRCW;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    static class Conversions
    {
        /// <summary>
        /// LowMag maps to LensSeriesTypes.Highres and Regular to Regular; any other series throws.
        /// </summary>
        public static LensSeriesTypes ConvertEnum(MagnificationSeries lensSeries)
        {
            switch (lensSeries)
            {
                case MagnificationSeries.Regular:
                    return LensSeriesTypes.Regular;
                case MagnificationSeries.LowMag:
                    return LensSeriesTypes.Highres;
                default:
                    throw new CalibrationsAccessException("Unknown lens series type specified");
            }
        }

        /// <summary>
        /// True selects the Lorentz lens type, false the normal one.
        /// </summary>
        public static LorentzTypes ConvertEnum(bool lorentz)
        {
            LorentzTypes lorentzType;

            if (lorentz)
            {
                lorentzType = LorentzTypes.LORENTZ_TYPE;
            }
            else
            {
                lorentzType = LorentzTypes.NORMAL_TYPE;
            }

            return lorentzType;
        }
        
        /// <summary>
        /// A camera name that denotes STEM imaging (see UseStemImaging) takes the STEM branch. That
        /// branch demands STEM instrument mode and diffraction projection before it looks at the
        /// optical mode. All other names use the non-STEM mapping below. Holography and Jeol choose
        /// their type by probe mode, and any probe mode other than EfficientTruncated or NanoProbe
        /// throws.
        /// </summary>
        public static ModeTypes CalGetterModeType(IMicroscopeImagingContext context)
        {
            if (UseStemImaging(context.CameraName))
            {
                if (context.InstrumentMode != InstrumentMode.STEM)
                    throw new CalibrationsAccessException("Instrumentmode not STEM:  MicroscopeImagingContext requires camera name.");
                if (context.ProjectorMode != ProjectionMode.Diffraction)
                    throw new CalibrationsAccessException("Stem imaging requires ProjectionMode.Diffraction.");

                switch (context.OpticalMode)
                {
                        // For some reason CalGetter does not provide an interface
                        // for specifying the mag state. STEM only allows one mag state 
                        // at the moment so for now we just use that.
                    case OpticalMode.Preln:
                        return ModeTypes.STEM_NANOPROBE;
                    case OpticalMode.Holography:
                        if (context.ProbeMode == ProbeMode.EfficientTruncated)
                            return ModeTypes.STEM_MICROPROBE_HOLOGRAPHY_TRUNCATEDPROBE;
                        else if (context.ProbeMode == ProbeMode.NanoProbe)
                            return ModeTypes.STEM_MICROPROBE_HOLOGRAPHY_NANOPROBE;
                        else
                            throw new CalibrationsAccessException("Unknown probe mode specified");
                    // Nonspecific and Jeol have no STEM counterpart here and are rejected.
                    case OpticalMode.Nonspecific:
                    case OpticalMode.Jeol:
                        throw new CalibrationsAccessException("CalibrationAccess: unsupported mode combination.");
                    default:
                        throw new CalibrationsAccessException("Unknown optical mode specified.");
                }
            }

            // For non-STEM cameras the optical mode alone picks the Nonspecific and Preln types,
            // while Jeol and Holography also need a recognised probe mode.
            switch (context.OpticalMode)
            {
                case OpticalMode.Nonspecific:
                    return ModeTypes.NONSPECIFIC;
                case OpticalMode.Jeol:
                    // For the time being we must assume that we are an M mode, because 
                    // otherwise we would have to pass in mag and mag mode.
                    if (context.ProbeMode == ProbeMode.EfficientTruncated)
                        return ModeTypes.MICROPROBE_EFFICIENT_UNDEFINEDPROBE;
                    if (context.ProbeMode == ProbeMode.NanoProbe)
                        return ModeTypes.MICROPROBE_EFFICIENT_NANOPROBE;
                    else
                        throw new CalibrationsAccessException("Unknown probe mode specified");
                case OpticalMode.Preln:
                    return ModeTypes.NANOPROBE;
                case OpticalMode.Holography:
                    if (context.ProbeMode == ProbeMode.EfficientTruncated)
                        return ModeTypes.MICROPROBE_HOLOGRAPHY_UNDEFINEDPROBE;
                    if (context.ProbeMode == ProbeMode.NanoProbe)
                        return ModeTypes.MICROPROBE_HOLOGRAPHY_NANOPROBE;
                    else
                        throw new CalibrationsAccessException("Unknown probe mode specified");
                default:
                    throw new CalibrationsAccessException("Unknown optical mode specified");
            }
        }

        /// <summary>
        /// Reverse mapping from a CalGetter mode number. NONSPECIFIC gives Nonspecific for both
        /// outputs. Numbers above NONSPECIFIC up to and including NANOPROBE give Jeol, with the
        /// sub-mode chosen per value, and a number in that range without a case throws
        /// InvalidOperationException. Both holography mode types give Holography with a Nonspecific
        /// sub-mode. Any other number sets both outputs to null.
        /// </summary>
        internal static void OmpOpticalMode(int calgetterMagMode,
            out OpticalMode? mode,
            out OpticalSubMode? subMode)
        {
            subMode = null;

            if (calgetterMagMode == (int)ModeTypes.NONSPECIFIC)
            {
                mode = OpticalMode.Nonspecific;
                subMode = OpticalSubMode.Nonspecific;
            }
            else if (calgetterMagMode > (int)ModeTypes.NONSPECIFIC && calgetterMagMode <= (int)ModeTypes.NANOPROBE)
            {
                mode = OpticalMode.Jeol;
                switch (calgetterMagMode)
                {
                    case (int)ModeTypes.MICROPROBE_EFFICIENT_UNDEFINEDPROBE:
                        subMode = OpticalSubMode.UndefinedProbe;
                        break;
                    case (int)ModeTypes.MICROPROBE_EFFICIENT_NANOPROBE:
                        subMode = OpticalSubMode.NanoProbe;
                        break;
                    case (int)ModeTypes.NANOPROBE:
                        subMode = OpticalSubMode.Holography;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            else if (calgetterMagMode == (int)ModeTypes.MICROPROBE_HOLOGRAPHY_UNDEFINEDPROBE)
            {
                mode = OpticalMode.Holography;
                subMode = OpticalSubMode.Nonspecific;
            }
            else if (calgetterMagMode == (int)ModeTypes.MICROPROBE_HOLOGRAPHY_NANOPROBE)
            {
                mode = OpticalMode.Holography;
                subMode = OpticalSubMode.Nonspecific;
            }
            else
            {
                mode = null;
                subMode = null;
            }
        }

        /// <summary>
        /// Null, empty, or "stem" in any letter case counts as STEM imaging; ToLower uses the
        /// current culture.
        /// </summary>
        public static bool UseStemImaging(string name)
        {
            return string.IsNullOrEmpty(name) || name.ToLower() == "stem";
        }
    }
}
