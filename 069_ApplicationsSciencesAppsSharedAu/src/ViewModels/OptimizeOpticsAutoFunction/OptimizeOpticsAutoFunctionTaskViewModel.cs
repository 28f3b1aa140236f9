/*
 * Exposes the optics optimization task to the ribbon through an options view model, built from the
 * same synchronization context, gain reference acquisition and task.
 */
using System.Threading;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizeOptics;
using Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.AutoFunctions.UserInterfaceWpf.ViewModels.OptimizeOpticsAutoFunction
{
    /// <summary>
    /// The optics optimization task as its ribbon shows it: the options group binds to Options.
    /// </summary>
    public class OptimizeOpticsAutoFunctionTaskViewModel : ViewModelBase
    {
        public OptimizeOpticsAutoFunctionTaskViewModel(SynchronizationContext synchronizationContext,
            IGainReferenceAcquisition gainReferenceAcquisition,
            OptimizeOpticsAutoFunctionTask autoFunctionTask)
            : base(synchronizationContext)
        {
            // The options view model shares the synchronization context given to this view model's
            // base.
            Options = Disposable(new OptionsViewModel(synchronizationContext, gainReferenceAcquisition, autoFunctionTask));
        }

        public OptionsViewModel Options { get; }
    }
}
