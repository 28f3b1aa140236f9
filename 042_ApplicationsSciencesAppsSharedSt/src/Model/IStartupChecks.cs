/*
 * Contract for the startup checks dialog: StartAsync connects the dialog to an executor and its
 * helper services and starts the checks, after which the dialog can be shown or hidden.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Controller;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model
{
    public interface IStartupChecks
    {
        void StartAsync(IGlobalRegionController globalRegionController, IExecutorChecks startupChecksExecutor, IFolderBrowserRequestService folderBrowserRequestService, IConfigHelper configHelper);

        void ShowDialog();

        void HideDialog();
    }
}
