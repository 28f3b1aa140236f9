// Added: the contract of TomographyContainer, written from the class.
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.BusinessLogic.OptimizedPosition;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Utilities;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.InfrastructureWpf.Container
{
    /// <summary>
    /// Seven getters, each handing out one service, calibration or settings object by its
    /// interface, so code given the container depends on these interfaces and not on the classes
    /// behind them. Nothing here says whether a getter returns the same instance on each call.
    /// </summary>
    public interface ITomographyContainer
    {
        IOptimizedPositionCalibration GetOptimizedPositionCalibration();

        ICalibrateMagShiftsDataService GetCalibrateMagShiftsDataService();

        IMicroscopeService GetMicroscopeService();

        IAppHealthMonitoringService GetHealthMonitoringService();

        IInstrumentSettings GetInstrumentSettings();

        ILowDoseFactory GetLowDoseFactory();

        IParameterAccessor GetParameterAccessor();
    }
}
