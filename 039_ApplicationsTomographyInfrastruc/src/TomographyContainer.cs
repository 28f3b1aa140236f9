/*
 * Hands out tomography services (calibration, microscope, health monitoring, instrument settings,
 * low-dose, parameter access), each getter passing its interface type to the inherited
 * GetResolvedType of a proxy wrapped around a Unity container.
 */
using Applications.SciencesAppsShared.ShellWpf.Common.UnityExtensions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.BusinessLogic.OptimizedPosition;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.SciencesAppsShared.HealthMonitoring;
using Applications.Tomography.Utilities;

using Rendario.Applications.Common.Services;
using Microsoft.Practices.Unity;

namespace Applications.Tomography.InfrastructureWpf.Container
{
    public class TomographyContainer : ApplicationUnityContainerProxy, ITomographyContainer
    {
        /// <summary>
        /// Only the base proxy keeps the container, so every getter's result comes from the base
        /// class's handling of it.
        /// </summary>
        public TomographyContainer(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Each getter is a single call, so a new member of ITomographyContainer needs a matching
        /// method of this shape.
        /// </summary>
        public IOptimizedPositionCalibration GetOptimizedPositionCalibration()
        {
            return GetResolvedType<IOptimizedPositionCalibration>();
        }

        public ICalibrateMagShiftsDataService GetCalibrateMagShiftsDataService()
        {
            return GetResolvedType<ICalibrateMagShiftsDataService>();
        }

        public IMicroscopeService GetMicroscopeService()
        {
            return GetResolvedType<IMicroscopeService>();
        }

        public IAppHealthMonitoringService GetHealthMonitoringService()
        {
            return GetResolvedType<IAppHealthMonitoringService>();
        }

        public IInstrumentSettings GetInstrumentSettings()
        {
            return GetResolvedType<IInstrumentSettings>();
        }

        public ILowDoseFactory GetLowDoseFactory()
        {
            return GetResolvedType<ILowDoseFactory>();
        }

        public IParameterAccessor GetParameterAccessor()
        {
            // No null check or caching happens here; callers get whatever GetResolvedType returns.
            return GetResolvedType<IParameterAccessor>();
        }
    }
}
