/*
 * Members are numbered from zero in declaration order, so inserting or reordering one changes the
 * number of every member after it.
 */
namespace Applications.Tomography.BusinessLogic
{
    /// <summary>
    /// The presets that the tomography steps name.
    /// </summary>
    public enum CommonPresetEnum
    {
        Eucentric,
        Exposure,
        AlignmentPresetName,
        AreaScout,
        AutoZeroLoss,
        DriftStabilisationPresetName,
        Focus,
        IssFocus,
        LV,
        PrimaryAcquisitionExposure,
        Proc,
        SR,
        Search,
        SearchMxd,
        SearchPreset,
        StemManualFocus,
        Track,
        Tracking,
        ZeroLossPeak,
        LV4
    }
}
