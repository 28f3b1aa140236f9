/*
 * Closes the generic OptimizedPositionTaskViewModelBase over IOptimizedPositionTask and adds no
 * behaviour of its own, so the view model can be built from concrete dependencies.
 */
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels.OptimizedPosition
{
    public sealed class OptimizedPositionTaskViewModel : OptimizedPositionTaskViewModelBase<IOptimizedPositionTask>
    {
        /// <summary>
        /// Every argument, including the input view model used to enter and apply the position, is
        /// forwarded unchanged to the base, and no null checks are done here.
        /// </summary>
        public OptimizedPositionTaskViewModel(SynchronizationContext synchronizationContext,
                                              IOptimizedPositionTask optimizedPositionTask,
                                              IInstrumentLockService lockService,
                                              IImageExporter imageExporter,
                                              IStatusUpdateService statusUpdateService,
                                              OptimizedPositionInputViewModel optimizedPositionInputViewModel)
            : base(synchronizationContext, optimizedPositionTask, lockService, imageExporter, statusUpdateService, optimizedPositionInputViewModel)
        {
        }
    }
}
