/*
 * Manages the list of test-image iterators used for acquisition simulation, meaning which folder
 * each iterator reads its images from. On construction, the list is read from a saved file named
 * by the ImagesPath command-line argument or, failing that, by the SelectedSimulationImagesFolders
 * app setting. Without a usable file, it falls back to the helper's default definitions. Commands
 * save the current list to a file, load a list from a file the user picks, or reset it to the
 * defaults; loaded or reset entries are pushed to TestImageIteratorHelper.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Utils;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class SimulationImagesTaskViewModel : ActiveAwareViewModelBase
    {
        private const string SelectedSimulationImagesFolders = "SelectedSimulationImagesFolders";
        /// <summary>
        /// Computed once when the instance is created; it is the base for the default folders and
        /// the start folder for saving and loading.
        /// </summary>
        private string SimulationImagesLocation { get; } = TestImageIteratorHelper.GetSimulationImagesLocation();
        private IStatusUpdateService StatusUpdateService { get; }
        private IConfigHelper ConfigHelper { get; }
        public ObservableCollection<SimulationImageInfoViewModel> Iterators { get; } = new ObservableCollection<SimulationImageInfoViewModel>();
        public IRelayCommand SaveSelectedFoldersCommand { get; }
        public IRelayCommand LoadSelectedFoldersCommand { get; }
        public IRelayCommand GetDefaultFoldersCommand { get; }

        public SimulationImagesTaskViewModel(SynchronizationContext synchronizationContext, IStatusUpdateService statusUpdateService, IConfigHelper configHelper)
            : base(synchronizationContext)
        {
            StatusUpdateService = statusUpdateService.ThrowWhenNull();
            ConfigHelper = configHelper.ThrowWhenNull();
            SaveSelectedFoldersCommand = CreateCommand(SaveSelectedFolders);
            LoadSelectedFoldersCommand = CreateCommand(LoadSelectedFolder);
            GetDefaultFoldersCommand = CreateCommand(GetDefaultFolders);
            InitializeIterators();
        }

        private void InitializeIterators()
        {
            // A command-line value takes precedence over the app setting, and a whitespace-only
            // value counts as absent.
            var path = CommandLineHelper.GetCommandArgumentValue("ImagesPath");

            if (string.IsNullOrWhiteSpace(path))
            {
                path = ConfigHelper.GetStringFromAppSettings(SelectedSimulationImagesFolders);
            }

            LoadIterators(path);
        }

        private void GetDefaultIterators()
        {
            Iterators.Clear();
            // Entries are ordered by iterator name, and each default folder is the definition's
            // value combined with SimulationImagesLocation; for example, base D:\Sim with value
            // Set1 gives D:\Sim\Set1.
            var keyValuePairs = TestImageIteratorHelper.GetTestImageDefs().OrderBy(x => x.Key);
            foreach (var keyValuePair in keyValuePairs)
            {
                Iterators.Add(new SimulationImageInfoViewModel(SynchronizationContext, StatusUpdateService)
                {
                    Iterator = keyValuePair.Key,
                    Location = Path.Combine(SimulationImagesLocation, keyValuePair.Value),
                });
            }
        }

        private void LoadIterators(string fileLocation)
        {
            // A null, empty or nonexistent path falls back to the defaults rather than reporting
            // an error.
            if (string.IsNullOrEmpty(fileLocation) || !File.Exists(fileLocation))
            {
                GetDefaultIterators();
                return;
            }

            List<IteratorsJsonContent> iterators;
            try
            {
                iterators = SimulationImagesHelper.LoadSelectedFolder(fileLocation);
            }
            catch
            {
                // When the read fails, the error is reported and the current list is left as it
                // was, which during construction means empty.
                StatusUpdateService.ReportError($"Couldn't load {fileLocation}");
                return;
            }

            // Clearing only after a successful read keeps the old list when loading fails.
            Iterators.Clear();

            foreach (var iterator in iterators)
            {
                Iterators.Add(new SimulationImageInfoViewModel(SynchronizationContext, StatusUpdateService)
                {
                    Iterator = iterator.Iterator,
                    Location = iterator.Location,
                });
                TestImageIteratorHelper.UpdateTestImageIterator(iterator.Iterator, iterator.Location);
            }
        }

        private void SaveSelectedFolders()
        {
            var contentList = Iterators.Select(item => new IteratorsJsonContent { Iterator = item.Iterator, Location = item.Location }).ToList();
            var saveLocation = SimulationImagesHelper.SaveSelectedFolders(contentList, SimulationImagesLocation);

            // An empty result from the helper means nothing was saved, so no status is reported.
            if(string.IsNullOrEmpty(saveLocation)) { return; }
            StatusUpdateService.ReportStatus($"{saveLocation} successfully saved.");
        }

        private void LoadSelectedFolder()
        {
            var fileLocation = SimulationImagesHelper.GetFileFromDialog(SimulationImagesLocation);

            // An empty path returns before anything is loaded or reported.
            if (string.IsNullOrEmpty(fileLocation)) { return; }

            LoadIterators(fileLocation);
            StatusUpdateService.ReportStatus($"{fileLocation} successfully loaded.");
        }

        private void GetDefaultFolders()
        {
            GetDefaultIterators();
            // Each default pair is pushed to the helper after the list has been rebuilt.
            foreach (var iterator in Iterators)
            {
                TestImageIteratorHelper.UpdateTestImageIterator(iterator.Iterator, iterator.Location);
            }
            StatusUpdateService.ReportStatus("Set default folders.");
        }
    }
}
