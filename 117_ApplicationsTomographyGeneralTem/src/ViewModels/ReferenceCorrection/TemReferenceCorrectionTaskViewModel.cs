/*
 * Provides a reference-correction task view model for general TEM tomography by closing the shared
 * generic base over concrete auto-function task types. It adds no state or behaviour of its own:
 * the type arguments pick the tasks, and the constructor passes every dependency to the base as
 * received, so the base class does all task handling.
 */
namespace Applications.Tomography.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection
{
    using System.Threading;

    using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
    using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Services;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection;
    using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.ReferenceCorrection;
    using Applications.SciencesAppsShared.HealthMonitoring.Events;
    using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
    using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

    using Rendario.Applications.Common.CalibrationsAccess;
    using Rendario.Applications.Common.Services;

    using Applications.SciencesAppsShared.Types.MicroscopeConfig;
    using Applications.SciencesAppsShared.Types.Services;

    /// <summary>
    /// The type arguments are the eucentric stage tilt task first and the autofocus task second,
    /// and they must match the concrete task instances the constructor forwards. Being sealed, this
    /// class is the end of the chain for this task pairing.
    /// </summary>
    public sealed class TemReferenceCorrectionTaskViewModel :
        ReferenceCorrectionTaskViewModelBase<AutoEucentricStageTiltAutoFunctionTask, AutofocusAutoFunctionTask>
    {
        /// <summary>
        /// The body is empty, so construction is exactly the base constructor's work with the same
        /// twelve arguments in declaration order. The autofocus task is passed before the eucentric
        /// stage tilt task, mirroring the parameter list. The synchronization context is the only
        /// parameter without the NotNull annotation.
        /// </summary>
        public TemReferenceCorrectionTaskViewModel(
            SynchronizationContext synchronizationContext,
            [NotNull] IImageExporter imageExporter,
            [NotNull] IReferenceCorrectionTaskModel task,
            [NotNull] IReferenceCorrectionService referenceCorrectionService,
            [NotNull] IAllowedReferenceCorrections allowedReferenceCorrections,
            [NotNull] IMicroscopeConfigRepository microscopeConfigRepository,
            [NotNull] IMicroscopeImagingContextProxy imagingContextProxy,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] AutofocusAutoFunctionTask autoFocusTask,
            [NotNull] AutoEucentricStageTiltAutoFunctionTask eucentricStageTiltTask,
            [NotNull] IAutoFunctionDefaultPresetService defaultPresetService,
            [NotNull] IHealthMonitorPreparationEvents healthMonitorPreparationEvents)
            : base(
                synchronizationContext,
                imageExporter,
                task,
                referenceCorrectionService,
                allowedReferenceCorrections,
                microscopeConfigRepository,
                imagingContextProxy,
                instrumentLockService,
                autoFocusTask,
                eucentricStageTiltTask,
                defaultPresetService,
                healthMonitorPreparationEvents)
        {
        }
    }
}
