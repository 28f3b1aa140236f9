// Added: written from its callers in this assembly.
namespace Applications.Tomography.Datamodel.HolderCalibration.Reader
{
    public interface IHolderCalibrationSerializer
    {
    }
}
