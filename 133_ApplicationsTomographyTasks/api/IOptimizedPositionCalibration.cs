// Added: the optimized position of the specimen holder (the height at which tilting moves the specimen least), written from its callers.
namespace Applications.Tomography.BusinessLogic.OptimizedPosition
{
    public interface IOptimizedPositionCalibration
    {
        double OptimizedPosition { get; }

        double GetOptimizedCalibrationFromSystemConfigurationParametersFile();

        void ApplyOptimizedPositionWithoutStageCompensation();
    }
}
