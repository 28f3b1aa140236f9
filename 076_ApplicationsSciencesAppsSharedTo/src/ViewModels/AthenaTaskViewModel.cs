/*
 * Backs the Athena views with three tasks: editing DMP.json under the common application data
 * folder, showing camera offload service details, and setting the offload SMB environment variable
 * through ICameraOffloadServiceControl. The constructor reads the variable, starts loading
 * DMP.json into Configuration as label/value rows, and triggers an info refresh, without awaiting
 * either. Saving rebuilds a DMPConfiguration by looking up each row by its AthenaConstants label.
 * That means the labels written on load must match those constants. The root storage path row is
 * the only deletable row. CanAddRootStoragePath toggles as that row is added or removed, and each
 * toggle is followed by RaiseCanExecuteChanged so bound buttons update.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Prism.Commands;
using System.Linq;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Extensions;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels
{
    public class AthenaTaskViewModel: ActiveAwareViewModelBase
    {
        /// <summary>
        /// Backing field for OffloadDataSmbMpcIP. The constructor writes it directly so that the
        /// change callback does not run and the save command stays disabled at startup.
        /// </summary>
        private string offloadDataSmbMpcIP;

        #region Properties

        private IStatusUpdateService StatusUpdateService { get; }

        public ObservableCollection<DMPConfigurationViewModel> Configuration { get; } =
            new ObservableCollection<DMPConfigurationViewModel>();

        /// <summary>
        /// Resolves to &lt;CommonApplicationData&gt;\Brimerel Scientific\Configuration\DMP.json;
        /// both load and save use this path.
        /// </summary>
        private string DMPJson { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                         "Brimerel Scientific",
                         "Configuration",
                         "DMP.json");

        public CameraOffloadServiceInfoViewModel CameraOffloadServiceInfoViewModel { get; } =
            new CameraOffloadServiceInfoViewModel();

        private ICameraOffloadServiceControl CameraOffloadServiceControl { get; }

        /// <summary>
        /// Set for the length of a restart so that a second restart request made meanwhile returns
        /// immediately.
        /// </summary>
        private bool RestartingCOS { get; set; }

        /// <summary>
        /// Becomes true when the IP text is edited and false after it is saved; this is the save
        /// command's can-execute value.
        /// </summary>
        private bool CanSaveOffloadDataSmbMpcIP { get; set; } = false;

        /// <summary>
        /// Stays false until loading finds no root path or the root row is deleted, so the add
        /// command starts disabled.
        /// </summary>
        public bool CanAddRootStoragePath { get; set; } = false;

        #endregion

        #region Commands

        public AsyncRelayCommand SaveDMPConfigurationCommand { get; }

        public DelegateCommand AddRootStoragePathCommand { get; }

        public AsyncRelayCommand RestartCameraOffloadServiceCommand { get; }

        public AsyncRelayCommand RefreshCameraOffloadServiceInfoCommand { get;  }

        public AsyncRelayCommand SaveOffloadDataSmbMpcIPCommand { get; }

        #endregion

        public AthenaTaskViewModel(IStatusUpdateService statusUpdateService)
        {
            StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(StatusUpdateService));
            CameraOffloadServiceControl = new CameraOffloadServiceControl(StatusUpdateService);

            SaveDMPConfigurationCommand = new AsyncRelayCommand(SaveDMPJsonFileAsync, null);

            // The add command always inserts the default folder C:\OffloadData; the user edits the
            // row afterwards.
            AddRootStoragePathCommand = new DelegateCommand(() => AddRootStoragePath(Constants.AthenaConstants.RootStoragePathDefaultLocation),
                                                            () => CanAddRootStoragePath);

            RestartCameraOffloadServiceCommand = new AsyncRelayCommand(RestartCameraOffloadService, null);

            RefreshCameraOffloadServiceInfoCommand = new AsyncRelayCommand(SetCameraOffloadServiceInfo, null);
            
            // The lambda reads OffloadDataSmbMpcIP when the command runs, so it saves whatever
            // text is current at that moment.
            SaveOffloadDataSmbMpcIPCommand = new AsyncRelayCommand(()=>UpdateOffloadDataSmbMpcIPAsync(OffloadDataSmbMpcIP),
                                                         () => CanSaveOffloadDataSmbMpcIP);

            offloadDataSmbMpcIP = CameraOffloadServiceControl.GetOffloadDataSmbMpcIPEnvironmentVariable();

            // Not awaited: Configuration fills in after the constructor returns, once the file
            // read completes.
            LoadDMPJsonFileAsync();
            RefreshCameraOffloadServiceInfoCommand.Execute(null);
        }

        public string OffloadDataSmbMpcIP
        {
            get { return offloadDataSmbMpcIP; }
            // OnOffloadDataSmbMpcIPChanged is passed as the change callback, which enables the
            // save command after an edit.
            set { SetProperty(ref offloadDataSmbMpcIP, value, OnOffloadDataSmbMpcIPChanged); }
        }

        /// <summary>
        /// Any label with no matching row yields null through ?.Value. For example, after the root
        /// row is deleted, RootStoragePath is saved as null.
        /// </summary>
        private async Task SaveDMPJsonFileAsync()
        {
            var dmpFileConfiguration = new DMPConfiguration 
            {
                AuthenticationURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.AuthenticationURL)?.Value,
                JobServiceURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.JobServiceURL)?.Value,
                EntityServiceURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.EntityServiceURL)?.Value,
                StorageServiceURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.StorageServiceURL)?.Value,
                AggregatorURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.AggregatorURL)?.Value,
                ActivitiesURL = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.ActivitiesURL)?.Value,
                RootStoragePath = Configuration.FirstOrDefault(x => x.Property == Constants.AthenaConstants.RootStoragePath)?.Value
            };

            var result = await dmpFileConfiguration.SaveFileConfigurationAsync(DMPJson);
            
            StatusUpdateService.ReportStatus(result.Succeeded ? $"{DMPJson} successfully saved."
                                                              : result.Message);
        }

        /// <summary>
        /// On success, clears Configuration and rebuilds six URL rows in a fixed order, then
        /// handles the root path. On failure, existing rows are left as they are and the message is
        /// reported, with null shown as an empty string.
        /// </summary>
        private async Task LoadDMPJsonFileAsync()
        {
            var dmpFileConfiguration = await DMPConfiguration.InitializeFromFileAsync(DMPJson);

            if(dmpFileConfiguration.Succeeded)
            {
                Configuration.Clear();

                // These literal labels duplicate the AthenaConstants values. Changing one without
                // the other makes SaveDMPJsonFileAsync write null for that field.
                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Authentication URL",
                    Value = dmpFileConfiguration.Value.AuthenticationURL
                });

                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Job Service URL",
                    Value = dmpFileConfiguration.Value.JobServiceURL
                });

                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Entity Service URL",
                    Value = dmpFileConfiguration.Value.EntityServiceURL
                });

                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Storage Service URL",
                    Value = dmpFileConfiguration.Value.StorageServiceURL
                });

                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Aggregator URL",
                    Value = dmpFileConfiguration.Value.AggregatorURL
                });

                Configuration.Add(new DMPConfigurationViewModel
                {
                    Property = "Activities URL",
                    Value = dmpFileConfiguration.Value.ActivitiesURL
                });

                // A null, empty or whitespace path adds no row and enables the add command
                // instead; any other value becomes the deletable root row.
                if(string.IsNullOrWhiteSpace(dmpFileConfiguration.Value.RootStoragePath))
                {
                     CanAddRootStoragePath = true;
                     AddRootStoragePathCommand.RaiseCanExecuteChanged();
                }
                else
                {
                    AddRootStoragePath(dmpFileConfiguration.Value.RootStoragePath);
                }
            }
            else
            {
                StatusUpdateService.ReportStatus(dmpFileConfiguration.Message ?? "");
            }
        }

        /// <summary>
        /// Adds the only row with CanDelete set. The row is wired to OnDeleteMe, and the add
        /// command is disabled so that a second root row cannot be added.
        /// </summary>
        private void AddRootStoragePath(string rootStoragePath)
        {
            var rootStorageConfigViewModel = new DMPConfigurationViewModel
            {
                Property = "Root Storage Path URL",
                Value = rootStoragePath,
                CanDelete = true
            };

            rootStorageConfigViewModel.DeleteMe += OnDeleteMe;

            Configuration.Add(rootStorageConfigViewModel);

            CanAddRootStoragePath = false;
            AddRootStoragePathCommand.RaiseCanExecuteChanged();
        }

        private async Task RestartCameraOffloadService()
        {
            // A second call made while a restart is awaited returns here without doing anything.
            if(RestartingCOS)
                return;

            RestartingCOS = true;
            await CameraOffloadServiceControl.RestartCameraOffloadService();
            // Re-reads service details after the restart so the displayed info reflects the new
            // state.
            await SetCameraOffloadServiceInfo();
            RestartingCOS = false;
        }

        private async Task SetCameraOffloadServiceInfo()
        {
            var cameraOffloadServiceInfo = await CameraOffloadServiceControl.GetCameraOffloadServiceInfo();
            // A null result leaves the previously shown values unchanged and only reports a status
            // message.
            if(cameraOffloadServiceInfo == null)
            {
                StatusUpdateService.ReportStatus("Couldn't retrieve Camera Offload Service information.");
                return;
            }

            CameraOffloadServiceInfoViewModel.RootStoragePath               = cameraOffloadServiceInfo.RootStoragePath;
            CameraOffloadServiceInfoViewModel.Versions                      = cameraOffloadServiceInfo.Versions;
            CameraOffloadServiceInfoViewModel.AvailableStorageSpaceInBytes  = cameraOffloadServiceInfo.AvailableStorageSpaceInBytes;
            CameraOffloadServiceInfoViewModel.UpTime                        = cameraOffloadServiceInfo.UpTime;
        }

        private void OnOffloadDataSmbMpcIPChanged()
        {
            CanSaveOffloadDataSmbMpcIP = true;
            SaveOffloadDataSmbMpcIPCommand.RaiseCanExecuteChanged();
        }

        private async Task UpdateOffloadDataSmbMpcIPAsync(string value)
        {
            await CameraOffloadServiceControl.SetOffloadDataSmbMpcIPEnvironmentVariableAsync(value);

            var informationMessageState = string.IsNullOrWhiteSpace(value) ? "is deleted."
                                                                           : $"is set to {value}.";
                                                                           
            StatusUpdateService.ReportStatus($"{Constants.AthenaConstants.OffloadDataSmbMpcIP} {informationMessageState}");

            // Disables save until the next edit fires OnOffloadDataSmbMpcIPChanged.
            CanSaveOffloadDataSmbMpcIP = false;
            SaveOffloadDataSmbMpcIPCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Unsubscribes first so the handler does not keep a reference to the row, then disposes
        /// the row, removes it, and re-enables adding a root path.
        /// </summary>
        private void OnDeleteMe(DMPConfigurationViewModel viewModel)
        {
            viewModel.DeleteMe -= OnDeleteMe;

            viewModel.Dispose();

            Configuration.Remove(viewModel);

            CanAddRootStoragePath = true;
            AddRootStoragePathCommand.RaiseCanExecuteChanged();
        }

    }
}
