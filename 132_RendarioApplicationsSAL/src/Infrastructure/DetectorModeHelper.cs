/*
 * Converts detector modes between the SAL DetectorMode enum and the platform's
 * xTInstrument.enDetectorMode enum, in both directions. Each direction has two tiers: a main
 * switch for the common modes, and a "Specific" switch that its default branch falls into for five
 * further modes. A value that neither tier knows ends in a SALException rather than a default
 * mode. The two directions mirror each other case for case, so a new mode has to be added to the
 * matching tier of both directions or round trips will throw.
 */
namespace Rendario.Applications.SAL.Infrastructure
{
    public static class DetectorModeHelper
    {
        /// <summary>
        /// Maps a SAL mode to the platform mode through a plain switch with one case per mode.
        /// Modes missing here are not an error yet, because they are handed to
        /// GetPlatformDetectorModeSpecific.
        /// </summary>
        public static xTInstrument.enDetectorMode GetPlatformDetectorMode(DetectorMode detectorMode)
        {
            switch (detectorMode)
            {
                case DetectorMode.BF:
                    return xTInstrument.enDetectorMode.enDM_BF;
                // The names do not match letter for letter here: the SAL value DF2 pairs with the
                // platform's enDM_DF, and GetSALDetectorMode maps enDM_DF back to DF2.
                case DetectorMode.DF2:
                    return xTInstrument.enDetectorMode.enDM_DF;
                case DetectorMode.ADF:
                    return xTInstrument.enDetectorMode.enDM_ADF;
                case DetectorMode.HAADF:
                    return xTInstrument.enDetectorMode.enDM_HAADF;
                case DetectorMode.CBF:
                    return xTInstrument.enDetectorMode.enDM_CBF;
                case DetectorMode.DCDF:
                    return xTInstrument.enDetectorMode.enDM_DCDF;
                case DetectorMode.IDF:
                    return xTInstrument.enDetectorMode.enDM_IDF;
                case DetectorMode.BDF:
                    return xTInstrument.enDetectorMode.enDM_BDF;
                case DetectorMode.CTA:
                    return xTInstrument.enDetectorMode.enDM_CTA;
                case DetectorMode.LAADF:
                    return xTInstrument.enDetectorMode.enDM_LAADF;
                case DetectorMode.iCOM:
                    return xTInstrument.enDetectorMode.enDM_iCOM;
                case DetectorMode.DFI:
                    return xTInstrument.enDetectorMode.enDM_DFI;
                case DetectorMode.DF4:
                    return xTInstrument.enDetectorMode.enDM_DF4;
                case DetectorMode.DFAEI:
                    return xTInstrument.enDetectorMode.enDM_DFAEI;
                case DetectorMode.MAADF:
                    return xTInstrument.enDetectorMode.enDM_MAADF;
                case DetectorMode.BFADF:
                    return xTInstrument.enDetectorMode.enDM_BFADF;
                case DetectorMode.AADF:
                    return xTInstrument.enDetectorMode.enDM_AADF;
                case DetectorMode.ECDF:
                    return xTInstrument.enDetectorMode.enDM_ECDF;
                case DetectorMode.LADFI:
                    return xTInstrument.enDetectorMode.enDM_LADFI;
                case DetectorMode.MADFI:
                    return xTInstrument.enDetectorMode.enDM_MADFI;
                case DetectorMode.BFI:
                    return xTInstrument.enDetectorMode.enDM_BFI;
                case DetectorMode.SACTF:
                    return xTInstrument.enDetectorMode.enDM_SACTF;
                case DetectorMode.DCDFAEI:
                    return xTInstrument.enDetectorMode.enDM_DCDFAEI;
                case DetectorMode.BFAEI:
                    return xTInstrument.enDetectorMode.enDM_BFAEI;
                case DetectorMode.ECCI:
                    return xTInstrument.enDetectorMode.enDM_ECCI;
                case DetectorMode.STIM:
                    return xTInstrument.enDetectorMode.enDM_STIM;
                // Worked case: DetectorMode.RBF matches no case above, so it lands here, and
                // GetPlatformDetectorModeSpecific returns enDM_RBF. A mode missing from both
                // switches makes that call throw.
                default:
                    return GetPlatformDetectorModeSpecific(detectorMode);
            }
        }

        /// <summary>
        /// Inverse of GetPlatformDetectorMode, with the same cases in the same order but with key
        /// and result swapped. If a case is added to only one of the two methods, a value can
        /// convert one way and throw on the way back.
        /// </summary>
        public static DetectorMode GetSALDetectorMode(xTInstrument.enDetectorMode detectorMode)
        {
            switch (detectorMode)
            {
                case xTInstrument.enDetectorMode.enDM_BF:
                    return DetectorMode.BF;
                // Mirror of the DF2 to enDM_DF case above, so DF2 survives a round trip.
                case xTInstrument.enDetectorMode.enDM_DF:
                    return DetectorMode.DF2;
                case xTInstrument.enDetectorMode.enDM_ADF:
                    return DetectorMode.ADF;
                case xTInstrument.enDetectorMode.enDM_HAADF:
                    return DetectorMode.HAADF;
                case xTInstrument.enDetectorMode.enDM_CBF:
                    return DetectorMode.CBF;
                case xTInstrument.enDetectorMode.enDM_DCDF:
                    return DetectorMode.DCDF;
                case xTInstrument.enDetectorMode.enDM_IDF:
                    return DetectorMode.IDF;
                case xTInstrument.enDetectorMode.enDM_BDF:
                    return DetectorMode.BDF;
                case xTInstrument.enDetectorMode.enDM_CTA:
                    return DetectorMode.CTA;
                case xTInstrument.enDetectorMode.enDM_LAADF:
                    return DetectorMode.LAADF;
                case xTInstrument.enDetectorMode.enDM_iCOM:
                    return DetectorMode.iCOM;
                case xTInstrument.enDetectorMode.enDM_DFI:
                    return DetectorMode.DFI;
                case xTInstrument.enDetectorMode.enDM_DF4:
                    return DetectorMode.DF4;
                case xTInstrument.enDetectorMode.enDM_DFAEI:
                    return DetectorMode.DFAEI;
                case xTInstrument.enDetectorMode.enDM_MAADF:
                    return DetectorMode.MAADF;
                case xTInstrument.enDetectorMode.enDM_BFADF:
                    return DetectorMode.BFADF;
                case xTInstrument.enDetectorMode.enDM_AADF:
                    return DetectorMode.AADF;
                case xTInstrument.enDetectorMode.enDM_ECDF:
                    return DetectorMode.ECDF;
                case xTInstrument.enDetectorMode.enDM_LADFI:
                    return DetectorMode.LADFI;
                case xTInstrument.enDetectorMode.enDM_MADFI:
                    return DetectorMode.MADFI;
                case xTInstrument.enDetectorMode.enDM_BFI:
                    return DetectorMode.BFI;
                case xTInstrument.enDetectorMode.enDM_SACTF:
                    return DetectorMode.SACTF;
                case xTInstrument.enDetectorMode.enDM_DCDFAEI:
                    return DetectorMode.DCDFAEI;
                case xTInstrument.enDetectorMode.enDM_BFAEI:
                    return DetectorMode.BFAEI;
                case xTInstrument.enDetectorMode.enDM_ECCI:
                    return DetectorMode.ECCI;
                case xTInstrument.enDetectorMode.enDM_STIM:
                    return DetectorMode.STIM;
                default:
                    // Platform values not in the main list, such as enDM_CT, are resolved here or
                    // raise a SALException there.
                    return GetSALDetectorModeSpecific(detectorMode);
            }
        }

        /// <summary>
        /// Second tier for the five modes BFAEIB, RBF, DRMBF, WBDF and CT. It is public, so it can
        /// also be called directly, but then it only knows these five and throws for the common
        /// modes such as BF.
        /// </summary>
        public static xTInstrument.enDetectorMode GetPlatformDetectorModeSpecific(DetectorMode detectorMode)
        {
            switch (detectorMode)
            {
                case DetectorMode.BFAEIB:
                    return xTInstrument.enDetectorMode.enDM_BFAEIB;
                case DetectorMode.RBF:
                    return xTInstrument.enDetectorMode.enDM_RBF;
                case DetectorMode.DRMBF:
                    return xTInstrument.enDetectorMode.enDM_DRMBF;
                case DetectorMode.WBDF:
                    return xTInstrument.enDetectorMode.enDM_WBDF;
                case DetectorMode.CT:
                    return xTInstrument.enDetectorMode.enDM_CT;
                default:
                    // string.Format puts the enum value's ToString() into the message, so a
                    // missing mode is reported by name and not silently replaced.
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
        }

        /// <summary>
        /// Second tier of the reverse direction, covering the same five modes as
        /// GetPlatformDetectorModeSpecific.
        /// </summary>
        public static DetectorMode GetSALDetectorModeSpecific(xTInstrument.enDetectorMode detectorMode)
        {
            switch (detectorMode)
            {
                case xTInstrument.enDetectorMode.enDM_BFAEIB:
                    return DetectorMode.BFAEIB;
                case xTInstrument.enDetectorMode.enDM_RBF:
                    return DetectorMode.RBF;
                case xTInstrument.enDetectorMode.enDM_DRMBF:
                    return DetectorMode.DRMBF;
                case xTInstrument.enDetectorMode.enDM_WBDF:
                    return DetectorMode.WBDF;
                case xTInstrument.enDetectorMode.enDM_CT:
                    return DetectorMode.CT;
                default:
                    // Same error text as the forward direction, so messages read the same
                    // whichever way the lookup failed.
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
        }
    }
}
