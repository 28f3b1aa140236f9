// Added: the acquisition scheme that a holder calibration was made for, written from its callers.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public enum AcquisitionSchemeType
    {
        StartAtAlpha,
        DoseSymmetric,
        Continuous
    }
}
