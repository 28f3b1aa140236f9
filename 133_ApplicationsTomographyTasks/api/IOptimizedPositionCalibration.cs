// Added: written from its callers in this assembly.
namespace Applications.Tomography.BusinessLogic.OptimizedPosition
{
    public interface IOptimizedPositionCalibration
    {
    }
}
