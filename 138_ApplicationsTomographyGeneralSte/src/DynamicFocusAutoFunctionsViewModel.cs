/*
 * Exposes two relay commands for the dynamic focus view; each is built from a start method of the
 * injected dynamic focus task and passed through WithLockService with the same instrument lock
 * service, while the synchronization context goes to the base view model.
 */
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.Tomography.GeneralStem.UserInterfaceWpf.Model;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.GeneralStem.UserInterfaceWpf.ViewModels.DynamicFocus
{
  /// <summary>
  /// Represents the presentation model of the dynamic focus auto function view
  /// </summary>
  public sealed class DynamicFocusAutoFunctionsViewModel : ViewModelBase, IDynamicFocusAutoFunctionsViewModel
  {
    public DynamicFocusAutoFunctionsViewModel(SynchronizationContext synchronizationContext, [NotNull] IDynamicFocusTask dynamicFocusTask, [NotNull] IInstrumentLockService lockService) : base(synchronizationContext)
    {
      // Checked before the commands are built, so a missing dependency surfaces as an
      // ArgumentNullException that names the parameter.
      if(dynamicFocusTask == null) throw new System.ArgumentNullException("dynamicFocusTask");
      if(lockService == null) throw new System.ArgumentNullException("lockService");
      //create the commands
      AutoFocusCommand = CreateCommand(dynamicFocusTask.StartAutoFocus).WithLockService(lockService);
      AutoEucentricCommand = CreateCommand(dynamicFocusTask.StartAutoEucentric).WithLockService(lockService);
    }

    /// <summary>
    /// Set once in the constructor and bound to StartAutoFocus.
    /// </summary>
    public IRelayCommand AutoFocusCommand { get; }

    public IRelayCommand AutoEucentricCommand { get; }
  }
}
