/*
 * Closes the generic image-shift calibration view model over ICalibrateImageShiftsTask, passing
 * its four dependencies straight to the base and adding nothing of its own.
 */
using System.Threading;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.ViewModels
{
    public class CalibrateImageShiftsTaskViewModel: CalibrateImageShiftsTaskViewModelBase<ICalibrateImageShiftsTask>
    {
        public CalibrateImageShiftsTaskViewModel(SynchronizationContext synchronizationContext, 
            ICalibrateImageShiftsTask task, 
            IInstrumentLockService instrumentLockService, 
            IImageExporter imageExporter)
            : base(synchronizationContext, task, instrumentLockService, imageExporter)
        {
        }
    }
}
