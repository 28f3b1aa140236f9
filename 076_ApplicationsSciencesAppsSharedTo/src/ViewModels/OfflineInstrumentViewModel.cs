/*
 * Lets the user pick one of the offline configuration files found under the application's base
 * directory, store that choice in the app settings, and restart the process. At construction,
 * every file matching Offline*.config in any subfolder is loaded into OfflineConfigurations, keyed
 * by its path relative to the base folder. The entry whose path equals the
 * OmpOfflineConfigurationFile setting is preselected. SaveConfigurationCommand writes the selected
 * entry's relative path back under that same key, and RestartApplicationCommand sets a restart
 * flag and closes the main window.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.ShellWpf.Common;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class OfflineInstrumentViewModel : ActiveAwareViewModelBase
    {
        /// <summary>
        /// Static, so it is read once per process and shared by all instances.
        /// </summary>
        private static string BaseFolder { get; } = AppDomain.CurrentDomain.BaseDirectory;
        private IFileSystemProvider FileSystemProvider { get; }
        private IConfigHelper ConfigHelper { get; }
        private IStatusUpdateService StatusUpdateService { get; }
        public string RestartLabel { get; }
        public ObservableCollection<OfflineConfigurationViewModel> OfflineConfigurations { get; } = new ObservableCollection<OfflineConfigurationViewModel>();
        public IRelayCommand SaveConfigurationCommand { get; }
        public IRelayCommand RestartApplicationCommand { get; }
        public OfflineConfigurationViewModel SelectedOfflineConfigurationViewModel { get => GetProperty<OfflineConfigurationViewModel>(); set => SetProperty(value); }

        public OfflineInstrumentViewModel(
            SynchronizationContext synchronizationContext,
            IFileSystemProvider fileSystemProvider,
            IConfigHelper configHelper,
            IStatusUpdateService statusUpdateService)
            : base(synchronizationContext)
        {
            // The label uses the running process's name, so it matches whichever executable hosts
            // this view.
            RestartLabel = $"Restart {Process.GetCurrentProcess().ProcessName}";
            FileSystemProvider = fileSystemProvider.ThrowWhenNull();
            ConfigHelper = configHelper.ThrowWhenNull();
            StatusUpdateService = statusUpdateService.ThrowWhenNull();
            SaveConfigurationCommand = CreateCommand(SaveConfiguration);
            RestartApplicationCommand = CreateCommand(RestartEPU);
            InitializeConfigurationsList();
        }

        private void InitializeConfigurationsList()
        {
            var files = FileSystemProvider.GetFiles(BaseFolder ?? "", "Offline*.config", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                // Entries are added in the order GetFiles returns the files, and the list keeps
                // that order.
                var config = OfflineOmpConfiguration.Load(file);
                // Stores the path relative to the base folder, e.g. "C:\App\Cfg\Offline1.config"
                // becomes "Cfg\Offline1.config", which must match the stored app setting exactly
                // (a base folder given without its closing separator leaves none in front).
                OfflineConfigurations.Add(new OfflineConfigurationViewModel(SynchronizationContext, config, file.Replace(BaseFolder ?? "", string.Empty).TrimStart(Path.DirectorySeparatorChar)));
            }

            var definedConfig = ConfigHelper.GetStringFromAppSettings("OmpOfflineConfigurationFile");
            // When nothing matches, including when the key is unset, the selection stays null.
            SelectedOfflineConfigurationViewModel = OfflineConfigurations.FirstOrDefault(x => x.ConfigurationFile == definedConfig);
        }

        private void SaveConfiguration()
        {
            // This key must stay equal to the one read in InitializeConfigurationsList, or a saved
            // choice will not be preselected next time.
            const string offlineConfigurationKey = "OmpOfflineConfigurationFile";
            try
            {
                ConfigHelper.SetAppSettingsKeyValue(offlineConfigurationKey, SelectedOfflineConfigurationViewModel.ConfigurationFile);
                StatusUpdateService.ReportStatus($"AppSettings key \"{offlineConfigurationKey}\" set to {SelectedOfflineConfigurationViewModel.ConfigurationFile}");
            }
            catch (Exception e)
            {
                // Any exception thrown while writing or reporting the setting is reported as an
                // error and not rethrown.
                StatusUpdateService.ReportError($"Failed while updating AppSettings: {e.Message}");
            }
        }

        private static void RestartEPU()
        {
            // The flag is set before the window is closed, so it is already true while the close
            // runs; if there is no main window, nothing closes but the flag stays set.
            ProgramHelpers.ShouldRestart = true;
            Application.Current.MainWindow?.Close();
        }
    }
}
