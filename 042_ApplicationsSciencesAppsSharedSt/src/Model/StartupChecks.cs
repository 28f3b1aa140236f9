/*
 * Hosts the startup checks view in an independent window owned by the main window. StartAsync
 * builds the view model, which starts loading and running the checks at once. ShowDialog then
 * binds the window to that view model, so StartAsync has to be called first or the window receives
 * a null view model.
 */
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.Controller;
using Applications.SciencesAppsShared.InfrastructureWpf.Windows;
using Applications.SciencesAppsShared.StartupChecks.BusinessLogic.Checks.Helpers;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.ViewModels;
using Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Views;
using Rendario.Applications.Common.Omp.Interface;

namespace Applications.SciencesAppsShared.StartupChecks.UserInterfaceWpf.Model
{
    public sealed class StartupChecks : IndependentWindow<StartupChecksWindow>, IStartupChecks
    {
        public StartupCheckControlViewModel StartupCheckControlViewModel { get; private set; }

        public StartupChecks(Window mainWindow) : base(mainWindow)
        {
        }

        public void StartAsync(IGlobalRegionController globalRegionController, IExecutorChecks startupChecksExecutor, IFolderBrowserRequestService folderBrowserRequestService, IConfigHelper configHelper)
        {
            StartupCheckControlViewModel = new StartupCheckControlViewModel(globalRegionController, startupChecksExecutor, folderBrowserRequestService, configHelper);
            // The returned task is not awaited, so this returns as soon as the background run is
            // queued.
            StartupCheckControlViewModel.ExecuteAsync(true);
        }

        public void ShowDialog()
        {
            ShowWindow(StartupCheckControlViewModel);
        }

        public void HideDialog()
        {
            HideWindow();
        }
    }
}
