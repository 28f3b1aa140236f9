/*
 * Translates detector modes in both directions between the SAL DetectorMode enum and the platform
 * enDetectorMode enum. The two general methods, GetPlatformDetectorMode and GetSALDetectorMode,
 * first try a set of common modes in their own switch. Any other value goes to the matching
 * "Specific" method, which covers the ECD, FSD, CDA and ITG families. A value that neither switch
 * lists ends in a SALException thrown by the specific method. Calling a general method therefore
 * accepts both sets, while calling a specific method directly accepts only its own families.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Detector mode convertor help class for the SAL interface to the xT Platform.
    /// </summary>
    public static class DetectorModeHelper
    {
        /// <summary>
        /// Gets the platform detector mode specific of the SAL interface to the xT Platform.
        /// </summary>
        /// <param name="detectorMode">The detector mode.</param>
        /// <returns>The detector mode in platform types.</returns>
        /// <exception cref="SALException"></exception>
        public static Rendario.XT.Instrument.gen.enDetectorMode GetPlatformDetectorModeSpecific(DetectorMode detectorMode)
        {
            // Every case either assigns this local or throws, so the compiler accepts the return
            // below without an initial value.
            Rendario.XT.Instrument.gen.enDetectorMode modeInPlatform;
            // Only the ECD, FSD, CDA and ITG modes are listed here; a common mode such as
            // EverhartThornley passed straight to this method reaches the default and throws,
            // because only GetPlatformDetectorMode handles those first.
            switch (detectorMode)
            {
                // Each case maps one SAL member to one platform member, and
                // GetSALDetectorModeSpecific holds the exact reverse, so a mode converted there
                // and back comes out unchanged.
                case DetectorMode.Ecdluminescence:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeECDLuminescence;
                    break;

                case DetectorMode.Ecdsecondary:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeECDSecondary;
                    break;

                case DetectorMode.Fsdluminescence:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeFSDLuminescence;
                    break;

                case DetectorMode.Fsdsecondary:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeFSDSecondary;
                    break;

                // In the CDA group the ground and floating modes map to the platform's unprefixed
                // enDetectorModeGround and enDetectorModeFloating; the ITG-prefixed ground and
                // floating platform members belong to the Itg modes further down.
                case DetectorMode.CdaInvert:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeCDAInvert;
                    break;

                // CdaGround becomes enDetectorModeGround, and the reverse method turns
                // enDetectorModeGround back into CdaGround; changing one side without the other
                // would break the round trip.
                case DetectorMode.CdaGround:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeGround;
                    break;

                case DetectorMode.CdaAmplified:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeCDAAmplified;
                    break;

                case DetectorMode.CdaProcessed:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeCDAProcessed;
                    break;

                case DetectorMode.CdaFloating:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeFloating;
                    break;

                // The platform member for this mode has no "Secondary" in its name,
                // enDetectorModeITGSum, and the differential case below does the same; the reverse
                // method restores the SAL names.
                case DetectorMode.ItgSecondarySum:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGSum;
                    break;

                case DetectorMode.ItgSecondaryDifferential:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGDifferential;
                    break;

                case DetectorMode.ItgAbsorbedSum:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGAbsorbedSum;
                    break;

                case DetectorMode.ItgAbsorbedDifferential:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGAbsorbedDifferential;
                    break;

                // The three EBIC cases map plain, amplified and processed EBIC to three separate
                // platform members, so they stay distinct after conversion.
                case DetectorMode.ItgEbic:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGEBIC;
                    break;

                case DetectorMode.ItgAmplifiedEbic:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGAmplifiedEBIC;
                    break;

                case DetectorMode.ItgProcessedEbic:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedEBIC;
                    break;

                case DetectorMode.ItgEbsd:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGEBSD;
                    break;

                case DetectorMode.ItgProcessedEbsd:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedEBSD;
                    break;

                // The CL pair works the same way as the EBSD pair above: a plain and a processed
                // mode, each with its own platform member.
                case DetectorMode.ItgCl:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGCL;
                    break;

                case DetectorMode.ItgProcessedCl:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedCL;
                    break;

                case DetectorMode.ItgGround:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGGround;
                    break;

                case DetectorMode.ItgFloating:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeITGFloating;
                    break;

                // Reached by any SAL value not listed above, including one the general method
                // already passed on, or an integer cast to DetectorMode that names no member;
                // string.Format prints the enum name, or the number for an unnamed value.
                default:
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
            // Only reached with a mapped value, since the default case throws instead of
            // assigning.
            return modeInPlatform;
        }

        /// <summary>
        /// Gets the SAL detector mode specific.
        /// </summary>
        /// <param name="detectorMode">The detector mode.</param>
        /// <returns></returns>
        /// <exception cref="SAL.SALException"></exception>
        public static DetectorMode GetSALDetectorModeSpecific(Rendario.XT.Instrument.gen.enDetectorMode detectorMode)
        {
            // Target of the conversion; as in the forward method, each branch assigns it or
            // throws.
            DetectorMode modeInSAL;
            // Each case here is the inverse of one case in GetPlatformDetectorModeSpecific. A new
            // family member needs a case in both methods, or the two directions disagree.
            switch (detectorMode)
            {
                case XT.Instrument.gen.enDetectorMode.enDetectorModeECDLuminescence:
                    modeInSAL = DetectorMode.Ecdluminescence;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeECDSecondary:
                    modeInSAL = DetectorMode.Ecdsecondary;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeFSDLuminescence:
                    modeInSAL = DetectorMode.Fsdluminescence;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeFSDSecondary:
                    modeInSAL = DetectorMode.Fsdsecondary;
                    break;

                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeCDAInvert:
                    modeInSAL = DetectorMode.CdaInvert;
                    break;

                // The unprefixed enDetectorModeGround becomes CdaGround, not ItgGround;
                // enDetectorModeITGGround is handled separately further down.
                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeGround:
                    modeInSAL = DetectorMode.CdaGround;
                    break;

                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeCDAAmplified:
                    modeInSAL = DetectorMode.CdaAmplified;
                    break;

                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeCDAProcessed:
                    modeInSAL = DetectorMode.CdaProcessed;
                    break;

                // Likewise the unprefixed enDetectorModeFloating belongs to the CDA family and
                // becomes CdaFloating.
                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeFloating:
                    modeInSAL = DetectorMode.CdaFloating;
                    break;

                // The platform's enDetectorModeITGSum regains the "Secondary" part of the SAL name
                // here.
                case Rendario.XT.Instrument.gen.enDetectorMode.enDetectorModeITGSum:
                    modeInSAL = DetectorMode.ItgSecondarySum;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGDifferential:
                    modeInSAL = DetectorMode.ItgSecondaryDifferential;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGAbsorbedSum:
                    modeInSAL = DetectorMode.ItgAbsorbedSum;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGAbsorbedDifferential:
                    modeInSAL = DetectorMode.ItgAbsorbedDifferential;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGEBIC:
                    modeInSAL = DetectorMode.ItgEbic;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGAmplifiedEBIC:
                    modeInSAL = DetectorMode.ItgAmplifiedEbic;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedEBIC:
                    modeInSAL = DetectorMode.ItgProcessedEbic;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGEBSD:
                    modeInSAL = DetectorMode.ItgEbsd;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedEBSD:
                    modeInSAL = DetectorMode.ItgProcessedEbsd;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGCL:
                    modeInSAL = DetectorMode.ItgCl;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGProcessedCL:
                    modeInSAL = DetectorMode.ItgProcessedCl;
                    break;

                // The ITG-prefixed ground and floating members map to the Itg modes, keeping them
                // apart from the CDA ground and floating modes.
                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGGround:
                    modeInSAL = DetectorMode.ItgGround;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeITGFloating:
                    modeInSAL = DetectorMode.ItgFloating;
                    break;

                // Throws for any platform value outside the four families. When called directly,
                // that includes common modes such as enDetectorModeEverhartThornley, which only
                // GetSALDetectorMode converts.
                default:
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
            return modeInSAL;
        }

        /// <summary>
        /// Gets the platform detector mode.
        /// </summary>
        /// <param name="detectorMode">The SAL specific detector mode.</param>
        /// <returns>The platform detector mode.</returns>
        /// <exception cref="SALException"></exception>
        public static Rendario.XT.Instrument.gen.enDetectorMode GetPlatformDetectorMode(DetectorMode detectorMode)
        {
            // Assigned by every case, including the default, which takes the result from the
            // specific method.
            Rendario.XT.Instrument.gen.enDetectorMode modeInPlatform;
            // Common modes are matched here first; every other value falls to the default and is
            // resolved by GetPlatformDetectorModeSpecific.
            switch (detectorMode)
            {
                case DetectorMode.ApproximateBackscatteredElectronContrast:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeApproxBackscatteredElectronContrast;
                    break;

                case DetectorMode.ApproximateBackscatteredElectronEnergy:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeApproxBackscatteredElectronEnergy;
                    break;

                // LowAngleBackscatteredBrightField and BackscatteredLowAngleBrightField further
                // down are two different SAL members, each with its own platform member, so they
                // must not be merged.
                case DetectorMode.LowAngleBackscatteredBrightField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeLOwAngleBackscatteredBrightField;
                    break;

                case DetectorMode.BackscatteredHighAngle:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredHighAngle;
                    break;

                // ESB keeps the same short name on both sides.
                case DetectorMode.ESB:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeESB;
                    break;

                case DetectorMode.MixedGrey:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeMixedGrey;
                    break;

                case DetectorMode.MixedMatte:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeMixedMatte;
                    break;

                case DetectorMode.EverhartThornley:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeEverhartThornley;
                    break;

                case DetectorMode.VariableBackscatter:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeVariableBackscatter;
                    break;

                case DetectorMode.CentralField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeCentralField;
                    break;

                case DetectorMode.HighAspectRatio:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeHighAspectRatio;
                    break;

                case DetectorMode.MidAngle:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeMidAngle;
                    break;

                case DetectorMode.CirclularAverage:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeCirclularAverage;
                    break;

                case DetectorMode.Topographic:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeTopographic;
                    break;

                case DetectorMode.BackscatteredComposition:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredComposition;
                    break;

                case DetectorMode.BackscatteredTopography:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredTopography;
                    break;

                // The SAL and platform names for this left-right differential mode are used
                // exactly as declared, and GetSALDetectorMode maps the platform member back to
                // this SAL member.
                case DetectorMode.BackscatteredLeftRightDiffeential:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLeftRightDifferential;
                    break;

                case DetectorMode.StandardBackscatteredBrightField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeStandardBackscatteredBrightField;
                    break;

                case DetectorMode.StandardBackscatteredDarkField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeStandardBackscatteredDarkField;
                    break;

                case DetectorMode.BackscatteredLowAngleBrightField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLowAngleBrightField;
                    break;

                // This is the last common mode; anything after it in the switch is handled by the
                // default.
                case DetectorMode.BackscatteredLowAngleDarkField:
                    modeInPlatform = XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLowAngleDarkField;
                    break;

                // For example, DetectorMode.ItgEbic matches none of the cases above, so it reaches
                // this default and GetPlatformDetectorModeSpecific returns enDetectorModeITGEBIC.
                // An unknown value throws the SALException from there, unchanged.
                default:
                    modeInPlatform = GetPlatformDetectorModeSpecific(detectorMode);
                    break;
            }
            // The value is either from this switch or from the specific method; this method never
            // throws a SALException of its own.
            return modeInPlatform;
        }

        /// <summary>
        /// Gets the SAL detector mode
        /// </summary>
        /// <param name="detectorMode">The detector mode.</param>
        /// <returns>The SAL detector mode.</returns>
        /// <exception cref="SALException"></exception>
        public static DetectorMode GetSALDetectorMode(Rendario.XT.Instrument.gen.enDetectorMode detectorMode)
        {
            // Assigned by every case; the default takes its value from GetSALDetectorModeSpecific.
            DetectorMode modeInSAL;
            // This mirrors GetPlatformDetectorMode case for case, so converting a common mode to
            // the platform and back gives the starting member.
            switch (detectorMode)
            {
                case XT.Instrument.gen.enDetectorMode.enDetectorModeApproxBackscatteredElectronContrast:
                    modeInSAL = DetectorMode.ApproximateBackscatteredElectronContrast;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeApproxBackscatteredElectronEnergy:
                    modeInSAL = DetectorMode.ApproximateBackscatteredElectronEnergy;
                    break;

                // The platform member enDetectorModeLOwAngleBackscatteredBrightField maps to
                // LowAngleBackscatteredBrightField, not to BackscatteredLowAngleBrightField, which
                // has its own platform member below.
                case XT.Instrument.gen.enDetectorMode.enDetectorModeLOwAngleBackscatteredBrightField:
                    modeInSAL = DetectorMode.LowAngleBackscatteredBrightField;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredHighAngle:
                    modeInSAL = DetectorMode.BackscatteredHighAngle;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeESB:
                    modeInSAL = DetectorMode.ESB;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeMixedGrey:
                    modeInSAL = DetectorMode.MixedGrey;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeMixedMatte:
                    modeInSAL = DetectorMode.MixedMatte;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeEverhartThornley:
                    modeInSAL = DetectorMode.EverhartThornley;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeVariableBackscatter:
                    modeInSAL = DetectorMode.VariableBackscatter;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeCentralField:
                    modeInSAL = DetectorMode.CentralField;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeHighAspectRatio:
                    modeInSAL = DetectorMode.HighAspectRatio;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeMidAngle:
                    modeInSAL = DetectorMode.MidAngle;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeCirclularAverage:
                    modeInSAL = DetectorMode.CirclularAverage;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeTopographic:
                    modeInSAL = DetectorMode.Topographic;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredComposition:
                    modeInSAL = DetectorMode.BackscatteredComposition;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredTopography:
                    modeInSAL = DetectorMode.BackscatteredTopography;
                    break;

                // The platform's left-right differential member maps back to the SAL member that
                // GetPlatformDetectorMode sends to it.
                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLeftRightDifferential:
                    modeInSAL = DetectorMode.BackscatteredLeftRightDiffeential;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeStandardBackscatteredBrightField:
                    modeInSAL = DetectorMode.StandardBackscatteredBrightField;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeStandardBackscatteredDarkField:
                    modeInSAL = DetectorMode.StandardBackscatteredDarkField;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLowAngleBrightField:
                    modeInSAL = DetectorMode.BackscatteredLowAngleBrightField;
                    break;

                case XT.Instrument.gen.enDetectorMode.enDetectorModeBackscatteredLowAngleDarkField:
                    modeInSAL = DetectorMode.BackscatteredLowAngleDarkField;
                    break;

                // For example, enDetectorModeGround is not a common mode, so it goes on to the
                // specific method and comes back as CdaGround. A value unknown there raises the
                // same "No detector mode" message as the forward direction.
                default:
                    modeInSAL = GetSALDetectorModeSpecific(detectorMode);
                    break;
            }
            // Any exception from the specific method passes through unchanged, so the caller sees
            // only that method's SALException.
            return modeInSAL;
        }
    }
}
