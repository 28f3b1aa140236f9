/*
 * Converts filter types in both directions between the instrument enum enFilterType and
 * FilterType. The pairs are eFilterHoughNEG with Hough, eFilterDCFI with DCFI, and eFilterNone
 * with None.
 */
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Imaging
{
    public class ConvertFilterType
    {
        public static FilterType ConvertToSALType(Rendario.XT.Instrument.gen.enFilterType ft)
        {
            switch (ft)
            {
                case enFilterType.eFilterHoughNEG:
                    return FilterType.Hough;
                case enFilterType.eFilterDCFI:
                    return FilterType.DCFI;
                // Any value without its own case, including an undefined numeric enum value, maps
                // to None. ConvertToInstrumentType does the same with eFilterNone.
                case enFilterType.eFilterNone:
                default:
                    return FilterType.None;
            }
        }
        public static enFilterType ConvertToInstrumentType(FilterType ft)
        {
            switch (ft)
            {
                case FilterType.Hough:
                    return enFilterType.eFilterHoughNEG;
                case FilterType.DCFI:
                    return enFilterType.eFilterDCFI;
                case FilterType.None:
                default:
                    return enFilterType.eFilterNone;
            }
        }

    }
}
