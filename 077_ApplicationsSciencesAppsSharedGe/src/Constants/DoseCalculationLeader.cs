/*
 * Two-value setting that fractionating cameras report, switch and announce as their dose
 * calculation leader.
 */
namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Constants
{
    public enum DoseCalculationLeader
    {
        Dose,
        ExposureTime
    }
}
