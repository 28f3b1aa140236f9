/*
 * Specializes the optimized position task for TEM. Start raises a health-monitor set-up notice,
 * clears the status and captures the current preset and settings. It then hands the auto function
 * start to the projection mode runner with Imaging as the target mode. The optimized position is
 * read from and saved to SystemConfigurationParameters.
 */
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition;
using Applications.SciencesAppsShared.Calibrations.Datamodel;
using Applications.SciencesAppsShared.HealthMonitoring.Enums;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition
{
    /// <summary>
    /// TEM specific implementation of the <see cref="OptimizedPositionTask{TImageFilterSettings}"/> inheriting class.
    /// </summary>
    public sealed class TemOptimizedPositionTask : OptimizedPositionTask<ImageFiltersSettings>
    {
        /// <inheritdoc />
        public TemOptimizedPositionTask(IImageDataModelFactory imageDataModelFactory,
            ICrossCorrelationHelper crossCorrelationHelper,
            IOptimizedPositionAutoFunction optimizedPositionAutoFunction,
            IOptimizedPositionSettingsManager optimizedPositionSettingsManager,
            IStatusUpdateService statusUpdateService,
            IProjectionModeSwitchRunner projectionModeSwitchRunner,
            ISystemConfigurationParameters systemConfigurationParameters,
            IInstrumentLockService instrumentLockService,
            IHealthMonitorPreparationEvents healthMonitorPreparationEvents) 
            : base(imageDataModelFactory,
                crossCorrelationHelper, 
                optimizedPositionAutoFunction, 
                optimizedPositionSettingsManager, 
                statusUpdateService,
                projectionModeSwitchRunner,
                systemConfigurationParameters, 
                instrumentLockService,
                healthMonitorPreparationEvents)
        {
        }

        /// <inheritdoc />
        public override void Start()
        {
            // The health monitor is told the set-up step is optimized position, and earlier status
            // messages are cleared, before anything else runs.
            HealthMonitorPreparationEvents.RaiseApplicationSetUpTimeChanged(ApplicationSetUpTime.OptimizedPosition);
            StatusUpdateService.ClearStatus();

            // The preset name and settings are copied into locals here, so the lambda starts the
            // auto function with the values current when Start was called, not when the runner
            // invokes it.
            string presetName = OptimizedPositionSettingsManager.PresetName;
            MicroscopeSettings microscopeSettings = OptimizedPositionSettingsManager.GetMicroscopeSettings();
            ImageFiltersSettings imageFiltersSettings = OptimizedPositionSettingsManager.GetImageFiltersSettings();
            
            // Imaging is the mode requested from the runner, which receives the auto function
            // start as its callback.
            ProjectionModeSwitchRunner.Run(ProjectionMode.Imaging, () => OptimizedPositionAutoFunction.Start(presetName, microscopeSettings, imageFiltersSettings));
        }

        /// <inheritdoc />
        public override double ReadOptimizedPositionFromConfigFile()
        {
            // Returns the stored configuration value without assigning it to
            // CurrentOptimizedPositionInMicroMeters.
            return SystemConfigurationParameters.OptimizedPosition;
        }

        /// <inheritdoc />
        public override void ApplyOptimizedPositionConfigFile()
        {
            // The new value is assigned before Save so that the persisted configuration contains
            // it.
            SystemConfigurationParameters.OptimizedPosition = NewOptimizedPositionInMicroMeters;
            SystemConfigurationParameters.Save();
        }
    }
    
}
