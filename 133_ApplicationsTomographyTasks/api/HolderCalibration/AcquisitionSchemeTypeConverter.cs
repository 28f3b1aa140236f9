// Added: the acquisition scheme that a holder calibration is made for, from the tilt scheme and back, written from its
// callers: the schemes that tilt on from a start angle (start at alpha, bidirectional, unidirectional with parking) are
// calibrated start at alpha, the dose symmetric scheme dose symmetric.
using System;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    using TiltSchemeType = Applications.Tomography.Tasks.TiltSchemeType;

    public static class AcquisitionSchemeTypeConverter
    {
        public static AcquisitionSchemeType ToAcquisitionSchemeType(this TiltSchemeType tiltSchemeType)
        {
            switch (tiltSchemeType)
            {
                case TiltSchemeType.StartAtAlpha:
                case TiltSchemeType.Bidirectional:
                case TiltSchemeType.UnidirectionalWithParking:
                    return AcquisitionSchemeType.StartAtAlpha;
                case TiltSchemeType.DoseSymmetric:
                    return AcquisitionSchemeType.DoseSymmetric;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tiltSchemeType), tiltSchemeType, "Invalid tilt scheme type");
            }
        }

        public static TiltSchemeType ToTiltSchemeType(AcquisitionSchemeType acquisitionSchemeType)
        {
            switch (acquisitionSchemeType)
            {
                case AcquisitionSchemeType.StartAtAlpha:
                    return TiltSchemeType.StartAtAlpha;
                case AcquisitionSchemeType.DoseSymmetric:
                    return TiltSchemeType.DoseSymmetric;
                default:
                    throw new ArgumentOutOfRangeException(nameof(acquisitionSchemeType), acquisitionSchemeType, "No tilt scheme for this acquisition scheme");
            }
        }
    }
}
