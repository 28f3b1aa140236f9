// Added: written from its callers in this assembly.
namespace Applications.Tomography.Datamodel.HolderCalibration
{
    public enum HolderPredictionCorrectionType
    {
        Xy,
        Focus,
        XyFocus
    }
}
