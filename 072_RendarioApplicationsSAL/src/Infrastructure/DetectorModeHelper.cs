/*
 * Translates detector modes between the SAL DetectorMode enum and the platform enDetectorMode
 * enum, in both directions. GetPlatformDetectorMode and GetSALDetectorMode map the Et_ modes
 * themselves and pass every other value to their Specific counterpart, which maps the Us_, Ss_ and
 * Ebsd_ modes. A value that neither table lists ends in the Specific method's default branch and
 * raises a SALException naming the value. Each forward case has a matching reverse case, so a
 * listed mode converted one way and then back returns the value it started from.
 */
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Stateless static mapping class. A new detector mode needs a case in both directions, in the
    /// general pair for Et_ modes or in the Specific pair for the others; otherwise a round trip
    /// through both enums fails for it.
    /// </summary>
    public static class DetectorModeHelper
    {
        /// <summary>
        /// Xtrl specific detector modes for the platform enum DetectorModeCommandTableElement.enCommandDetectorModeType
        /// </summary>
        public static enDetectorMode GetPlatformDetectorModeSpecific(DetectorMode detectorMode)
        {
            // Covers only the Us_, Ss_ and Ebsd_ SAL modes. Calling this directly with an Et_ mode
            // such as Et_Top throws, because those modes are mapped only in
            // GetPlatformDetectorMode.
            enDetectorMode databarDetectorMode;
            switch (detectorMode)
            {
                case DetectorMode.Us_Offscr:
                    // Us_ modes keep their suffix and change only its case, for example Us_Offscr
                    // becomes Us_OFFSCR.
                    databarDetectorMode = enDetectorMode.Us_OFFSCR;
                    break;
                case DetectorMode.Us_Ts:
                    databarDetectorMode = enDetectorMode.Us_TS;
                    break;
                case DetectorMode.Us_Pc:
                    databarDetectorMode = enDetectorMode.Us_PC;
                    break;
                case DetectorMode.Us_Stem1_2_3:
                    databarDetectorMode = enDetectorMode.Us_STEM1_2_3;
                    break;
                // The SAL Ss_ names leave out the STEM4 part that the platform names carry, so
                // Ss_Ssd maps to Ss_STEM4_SSD; the reverse method restores the short form.
                case DetectorMode.Ss_Ssd:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_SSD;
                    break;
                case DetectorMode.Ss_Bf:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_BF;
                    break;
                case DetectorMode.Ss_Adf:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_ADF;
                    break;
                case DetectorMode.Ss_Haadf:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_HAADF;
                    break;
                case DetectorMode.Ss_Tdf:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_TDF;
                    break;
                case DetectorMode.Ss_Sed:
                    databarDetectorMode = enDetectorMode.Ss_STEM4_SED;
                    break;
                // This is the only Ebsd_ mode. SAL writes it as BsdUsTs, where the platform
                // separates the parts with underscores.
                case DetectorMode.Ebsd_BsdUsTs:
                    databarDetectorMode = enDetectorMode.Ebsd_BSD_US_TS;
                    break;
                // Reached for any mode outside the eleven cases above, including an integer cast
                // to the enum that no member names. The message is built with the enum's ToString,
                // which prints the bare number in that case.
                default:
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
            // Every path that does not throw assigns databarDetectorMode, which C# definite
            // assignment requires before this return.
            return databarDetectorMode;
        }

        /// <summary>
        /// converts from the Xtrl specific detector modes for the platform enum DetectorModeCommandTableElement.enCommandDetectorModeType
        /// </summary>
        public static DetectorMode GetSALDetectorModeSpecific(enDetectorMode detectorMode)
        {
            // Exact inverse of GetPlatformDetectorModeSpecific: the same eleven pairs, read the
            // other way.
            DetectorMode salModeType;
            switch (detectorMode)
            {
                case enDetectorMode.Us_OFFSCR:
                    salModeType = DetectorMode.Us_Offscr;
                    break;
                case enDetectorMode.Us_TS:
                    salModeType = DetectorMode.Us_Ts;
                    break;
                case enDetectorMode.Us_PC:
                    salModeType = DetectorMode.Us_Pc;
                    break;
                case enDetectorMode.Us_STEM1_2_3:
                    salModeType = DetectorMode.Us_Stem1_2_3;
                    break;
                // The STEM4 part of the platform name is dropped again, so Ss_STEM4_SSD comes back
                // as Ss_Ssd.
                case enDetectorMode.Ss_STEM4_SSD:
                    salModeType = DetectorMode.Ss_Ssd;
                    break;
                case enDetectorMode.Ss_STEM4_BF:
                    salModeType = DetectorMode.Ss_Bf;
                    break;
                case enDetectorMode.Ss_STEM4_ADF:
                    salModeType = DetectorMode.Ss_Adf;
                    break;
                case enDetectorMode.Ss_STEM4_HAADF:
                    salModeType = DetectorMode.Ss_Haadf;
                    break;
                case enDetectorMode.Ss_STEM4_TDF:
                    salModeType = DetectorMode.Ss_Tdf;
                    break;
                case enDetectorMode.Ss_STEM4_SED:
                    salModeType = DetectorMode.Ss_Sed;
                    break;
                case enDetectorMode.Ebsd_BSD_US_TS:
                    salModeType = DetectorMode.Ebsd_BsdUsTs;
                    break;
                // This is also the final failure point for GetSALDetectorMode, whose default
                // branch lands here for any platform value it does not list.
                default:
                    throw new SALException(string.Format("No detector mode of '{0}'", detectorMode));
            }
            return salModeType;
        }

        /// <summary>
        /// Converts a SAL detector mode to the platform enum, falling back to the Xtrl specific detector modes
        /// </summary>
        public static enDetectorMode GetPlatformDetectorMode(DetectorMode detectorMode)
        {
            // First-level table for the Et_ modes only. Most names match apart from case, except
            // where the platform adds underscores, such as Et_SemCl to Et_SEM_CL.
            enDetectorMode databarDetectorMode;
            switch (detectorMode)
            {
                case DetectorMode.Et_Top:
                    databarDetectorMode = enDetectorMode.Et_TOP;
                    break;
                case DetectorMode.Et_Side:
                    databarDetectorMode = enDetectorMode.Et_SIDE;
                    break;
                case DetectorMode.Et_R3:
                    databarDetectorMode = enDetectorMode.Et_R3;
                    break;
                case DetectorMode.Et_Sem:
                    databarDetectorMode = enDetectorMode.Et_SEM;
                    break;
                case DetectorMode.Et_Df:
                    databarDetectorMode = enDetectorMode.Et_DF;
                    break;
                case DetectorMode.Et_Nd:
                    databarDetectorMode = enDetectorMode.Et_ND;
                    break;
                case DetectorMode.Et_ConvSem:
                    databarDetectorMode = enDetectorMode.Et_CONVSEM;
                    break;
                case DetectorMode.Et_SemCl:
                    databarDetectorMode = enDetectorMode.Et_SEM_CL;
                    break;
                case DetectorMode.Et_Soft_Bf:
                    databarDetectorMode = enDetectorMode.Et_SOFT_BF;
                    break;
                case DetectorMode.Et_Soft_Df:
                    databarDetectorMode = enDetectorMode.Et_SOFT_DF;
                    break;
                case DetectorMode.Et_Soft_Comp:
                    databarDetectorMode = enDetectorMode.Et_SOFT_COMP;
                    break;
                // The numbered STEM modes gain an underscore before the digit on the platform
                // side, so Et_Stem1 becomes Et_STEM_1; Et_Stem4 further down follows the same
                // pattern.
                case DetectorMode.Et_Stem1:
                    databarDetectorMode = enDetectorMode.Et_STEM_1;
                    break;
                case DetectorMode.Et_Stem2:
                    databarDetectorMode = enDetectorMode.Et_STEM_2;
                    break;
                case DetectorMode.Et_Stem3:
                    databarDetectorMode = enDetectorMode.Et_STEM_3;
                    break;
                case DetectorMode.Et_Poleless:
                    databarDetectorMode = enDetectorMode.Et_POLELESS;
                    break;
                case DetectorMode.Et_Va_Bf:
                    databarDetectorMode = enDetectorMode.Et_VA_BF;
                    break;
                case DetectorMode.Et_Va_Df:
                    databarDetectorMode = enDetectorMode.Et_VA_DF;
                    break;
                case DetectorMode.Et_Ha_Df:
                    databarDetectorMode = enDetectorMode.Et_HA_DF;
                    break;
                case DetectorMode.Et_Ha_Hreels:
                    databarDetectorMode = enDetectorMode.Et_HA_HREELS;
                    break;
                case DetectorMode.Et_Ea_Bf:
                    databarDetectorMode = enDetectorMode.Et_EA_BF;
                    break;
                case DetectorMode.Et_Ea_Df:
                    databarDetectorMode = enDetectorMode.Et_EA_DF;
                    break;
                case DetectorMode.Et_Ea_Hreels:
                    databarDetectorMode = enDetectorMode.Et_EA_HREELS;
                    break;
                case DetectorMode.Et_Ha_Bf:
                    databarDetectorMode = enDetectorMode.Et_HA_BF;
                    break;
                case DetectorMode.Et_Va_Hreels:
                    databarDetectorMode = enDetectorMode.Et_VA_HREELS;
                    break;
                case DetectorMode.Et_Stem4:
                    databarDetectorMode = enDetectorMode.Et_STEM_4;
                    break;
                case DetectorMode.Et_Custom:
                    databarDetectorMode = enDetectorMode.Et_CUSTOM;
                    break;
                case DetectorMode.Et_Mix:
                    databarDetectorMode = enDetectorMode.Et_MIX;
                    break;
                // Fallback trace: Ss_Bf matches no Et_ case, so it goes to
                // GetPlatformDetectorModeSpecific and comes back as Ss_STEM4_BF. A value absent
                // from both tables throws SALException from that call, so callers see the same
                // exception type from either public entry point.
                default:
                    databarDetectorMode = GetPlatformDetectorModeSpecific(detectorMode);
                    break;
            }
            return databarDetectorMode;
        }

        /// <summary>
        /// Converts a platform detector mode to the SAL enum, falling back to the Xtrl specific detector modes
        /// </summary>
        public static DetectorMode GetSALDetectorMode(enDetectorMode detectorMode)
        {
            // Inverse of GetPlatformDetectorMode for the twenty-seven Et_ modes, with the same
            // split between this table and the Specific one.
            DetectorMode salModeType;
            switch (detectorMode)
            {
                case enDetectorMode.Et_TOP:
                    salModeType = DetectorMode.Et_Top;
                    break;
                case enDetectorMode.Et_SIDE:
                    salModeType = DetectorMode.Et_Side;
                    break;
                case enDetectorMode.Et_R3:
                    salModeType = DetectorMode.Et_R3;
                    break;
                case enDetectorMode.Et_SEM:
                    salModeType = DetectorMode.Et_Sem;
                    break;
                case enDetectorMode.Et_DF:
                    salModeType = DetectorMode.Et_Df;
                    break;
                case enDetectorMode.Et_ND:
                    salModeType = DetectorMode.Et_Nd;
                    break;
                case enDetectorMode.Et_CONVSEM:
                    salModeType = DetectorMode.Et_ConvSem;
                    break;
                // Underscored platform names fold back into the SAL camel case, so Et_SEM_CL
                // becomes Et_SemCl.
                case enDetectorMode.Et_SEM_CL:
                    salModeType = DetectorMode.Et_SemCl;
                    break;
                case enDetectorMode.Et_SOFT_BF:
                    salModeType = DetectorMode.Et_Soft_Bf;
                    break;
                case enDetectorMode.Et_SOFT_DF:
                    salModeType = DetectorMode.Et_Soft_Df;
                    break;
                case enDetectorMode.Et_SOFT_COMP:
                    salModeType = DetectorMode.Et_Soft_Comp;
                    break;
                case enDetectorMode.Et_STEM_1:
                    salModeType = DetectorMode.Et_Stem1;
                    break;
                case enDetectorMode.Et_STEM_2:
                    salModeType = DetectorMode.Et_Stem2;
                    break;
                case enDetectorMode.Et_STEM_3:
                    salModeType = DetectorMode.Et_Stem3;
                    break;
                case enDetectorMode.Et_POLELESS:
                    salModeType = DetectorMode.Et_Poleless;
                    break;
                case enDetectorMode.Et_VA_BF:
                    salModeType = DetectorMode.Et_Va_Bf;
                    break;
                case enDetectorMode.Et_VA_DF:
                    salModeType = DetectorMode.Et_Va_Df;
                    break;
                case enDetectorMode.Et_HA_DF:
                    salModeType = DetectorMode.Et_Ha_Df;
                    break;
                case enDetectorMode.Et_HA_HREELS:
                    salModeType = DetectorMode.Et_Ha_Hreels;
                    break;
                case enDetectorMode.Et_EA_BF:
                    salModeType = DetectorMode.Et_Ea_Bf;
                    break;
                case enDetectorMode.Et_EA_DF:
                    salModeType = DetectorMode.Et_Ea_Df;
                    break;
                case enDetectorMode.Et_EA_HREELS:
                    salModeType = DetectorMode.Et_Ea_Hreels;
                    break;
                case enDetectorMode.Et_HA_BF:
                    salModeType = DetectorMode.Et_Ha_Bf;
                    break;
                case enDetectorMode.Et_VA_HREELS:
                    salModeType = DetectorMode.Et_Va_Hreels;
                    break;
                case enDetectorMode.Et_STEM_4:
                    salModeType = DetectorMode.Et_Stem4;
                    break;
                case enDetectorMode.Et_CUSTOM:
                    salModeType = DetectorMode.Et_Custom;
                    break;
                case enDetectorMode.Et_MIX:
                    salModeType = DetectorMode.Et_Mix;
                    break;
                // Trace: Ebsd_BSD_US_TS is not an Et_ case, so GetSALDetectorModeSpecific turns it
                // into Ebsd_BsdUsTs. An unknown platform value throws there, with its name or
                // number in the message.
                default:
                    salModeType = GetSALDetectorModeSpecific(detectorMode);
                    break;
            }
            return salModeType;
        }
    }
}
