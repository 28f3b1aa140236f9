/*
 * Drives a settings page for the camera offload service. It loads the JSON settings file into a
 * list of row view models and writes the rows back on save. It starts, restarts or queries the
 * service through a CameraOffloadServiceControl built in the constructor. Rows are matched to file
 * fields only by their Property label, so the labels used in loading and saving must stay
 * identical. The root storage path row is the only optional, deletable row, and
 * CanAddRootStoragePath tracks whether it is absent. RestartingCOS blocks overlapping restarts,
 * and CanSaveOffloadDataSmbMpcIP enables saving only after an edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Dialogs;
using System.Windows;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Extensions;
using Rendario.Applications.Common.Services;
using Applications.SciencesAppsShared.ShellWpf.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models;
using Applications.SciencesAppsShared.Types.Helpers;
using CameraOffloadService.Interfaces.CameraOffloadInfo;
using JalsaFen.Core.Utilities;
using JalsaFen.Core.Utilities.Tasks;
using JalsaFen.Core.Utilities.Extensions;
using UnifiedUI.Controls;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

public class DMPTaskViewModel : ActiveAwareViewModelBase
{
    /// <summary>
    /// The path is resolved under the machine-wide common application data folder, so every user of
    /// the machine reads and writes the same file.
    /// </summary>
    private string DMPJson { get; } =  Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Brimerel Scientific",
        "Configuration",
        "DMP.json");

    private IStatusUpdateService StatusUpdateService { get; }

    private IApplicationInfo ApplicationInfo { get; }

    private ICameraOffloadServiceControl CameraOffloadServiceControl { get; }

    /// <summary>
    /// This flag is true for the whole length of a restart, so a second invocation returns at once
    /// instead of running a parallel restart.
    /// </summary>
    private bool RestartingCOS { get; set; }

    /// <summary>
    /// This flag becomes true after OffloadDataSmbMpcIP changes and false after a save. It is the
    /// can-execute check of SaveOffloadDataSmbMpcIPCommand.
    /// </summary>
    private bool CanSaveOffloadDataSmbMpcIP { get; set; }

    /// <summary>
    /// Gets the <see cref="CameraOffloadServiceInfoViewModel"/>
    /// </summary>
    public CameraOffloadServiceInfoViewModel CameraOffloadServiceInfoViewModel { get; }

    /// <summary>
    /// Gets the collection of <see cref="DMPConfigurationViewModel"/> with values used to populate the DMP.json file.
    /// </summary>
    public ObservableCollection<DMPConfigurationViewModel> Configuration { get; } = [];

    /// <summary>
    /// True only while no root storage path row exists. Every change to it is followed by
    /// RaiseCanExecuteChanged, so the add command's enabled state follows it.
    /// </summary>
    public bool CanAddRootStoragePath { get; set; } = false;

    public IAsyncRelayCommand SaveDMPConfigurationCommand { get; }

    public IRelayCommand AddRootStoragePathCommand { get; }

    public IAsyncRelayCommand RestartCOSAsServiceCommand { get; }

    public IAsyncRelayCommand StartCOSAsConsoleCommand { get; }

    public IAsyncRelayCommand RefreshCameraOffloadServiceInfoCommand { get; }

    public IAsyncRelayCommand SaveOffloadDataSmbMpcIPCommand { get; }

    public string OffloadDataSmbMpcIP
    {
        get => GetProperty<string>();
        set => SetProperty(value, onChanged: OnOffloadDataSmbMpcIPChanged);
    }

    public DMPTaskViewModel(SynchronizationContext synchronizationContext, IStatusUpdateService statusUpdateService, IApplicationInfo applicationInfo) : base(synchronizationContext)
    {

        // The status service goes through ThrowWhenNull. applicationInfo is stored as given and
        // read later in RestartApplicationWhenNeeded.
        StatusUpdateService = statusUpdateService.ThrowWhenNull(nameof(StatusUpdateService));
        ApplicationInfo = applicationInfo;
        CameraOffloadServiceInfoViewModel = new CameraOffloadServiceInfoViewModel(synchronizationContext);
        CameraOffloadServiceControl = new CameraOffloadServiceControl(StatusUpdateService);

        SaveDMPConfigurationCommand = CreateCommand(SaveDMPJsonFileAsync);
        // The command always inserts the same fixed folder. A path read from the file reaches
        // AddRootStoragePath directly instead.
        AddRootStoragePathCommand = CreateCommand(() => AddRootStoragePath(@"C:\OffloadData"), () => { return CanAddRootStoragePath; });
        RestartCOSAsServiceCommand = CreateCommand(RestartCOSAsServiceAsync);
        StartCOSAsConsoleCommand = CreateCommand(StartCOSAsConsoleAsync);
        RefreshCameraOffloadServiceInfoCommand = CreateCommand(() => SetCameraOffloadServiceInfoAsync());
        // The lambda reads OffloadDataSmbMpcIP when the command runs, not when it is created.
        SaveOffloadDataSmbMpcIPCommand = CreateCommand(() => UpdateOffloadDataSmbMpcIPAsync(OffloadDataSmbMpcIP), () => CanSaveOffloadDataSmbMpcIP);

        // This is assigned only after SaveOffloadDataSmbMpcIPCommand exists, because
        // OnOffloadDataSmbMpcIPChanged calls RaiseCanExecuteChanged on that command whenever the
        // setter reports a change.
        OffloadDataSmbMpcIP = CameraOffloadServiceControl.GetOffloadDataSmbMpcIPEnvironmentVariable();

        // The load is not awaited, so the constructor returns before the file is read and the rows
        // appear when the load completes.
        LoadDMPJsonFileAsync();

        // Info is fetched here only for a service that is already running. Otherwise the info view
        // model keeps its empty defaults until a refresh, a restart or a console start.
        if (CameraOffloadServiceControl.IsCameraOffloadServiceRunning())
        {
            RefreshCameraOffloadServiceInfoCommand.Execute();
        }
    }

    private async Task SaveDMPJsonFileAsync()
    {
        // Each field comes from the row whose Property equals its label. A missing row, such as a
        // deleted root path, yields null for that field.
        var dmpConfiguration = new DMPConfiguration
        {
            AuthenticationURL = Configuration.FirstOrDefault(x => x.Property == "Authentication URL")?.Value,
            AggregatorURL = Configuration.FirstOrDefault(x => x.Property == "Aggregator URL")?.Value,
            ActivitiesURL = Configuration.FirstOrDefault(x => x.Property == "Activities URL")?.Value,
            RootStoragePath = Configuration.FirstOrDefault(x => x.Property == "Root Storage Path URL")?.Value
        };

        var result = await dmpConfiguration.SaveFileConfigurationAsync(DMPJson);

        // On success the full file path is reported; on failure, the result's message.
        StatusUpdateService.ReportStatus(result.Succeeded ? $"{DMPJson} successfully saved." : result.Message);
    }

    private async Task LoadDMPJsonFileAsync()
    {
        var result = await Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Models.DMPConfiguration.InitializeFromFileAsync(DMPJson);

        if (result.Succeeded)
        {
            // Clearing first makes a repeated load replace the rows instead of appending a second
            // set. The three URL rows keep CanDelete false.
            Configuration.Clear();
            Configuration.Add(new DMPConfigurationViewModel(SynchronizationContext) { Property = "Authentication URL", Value = result.Value.AuthenticationURL });
            Configuration.Add(new DMPConfigurationViewModel(SynchronizationContext) { Property = "Aggregator URL", Value = result.Value.AggregatorURL });
            Configuration.Add(new DMPConfigurationViewModel(SynchronizationContext) { Property = "Activities URL", Value = result.Value.ActivitiesURL });

            // An empty or whitespace root path adds no row and enables the add command instead.
            // For example, RootStoragePath " " yields three rows and an enabled add command.
            if (string.IsNullOrWhiteSpace(result.Value.RootStoragePath))
            {
                CanAddRootStoragePath = true;
                AddRootStoragePathCommand.RaiseCanExecuteChanged();
            }
            else
            {
                AddRootStoragePath(result.Value.RootStoragePath);
            }
        }
        else
        {
            // A failed load keeps the existing rows and only reports the message, or an empty
            // status when the message is null.
            StatusUpdateService.ReportStatus(result.Message ?? string.Empty);
        }
    }

    private void AddRootStoragePath(string rootStoragePath)
    {
        // Only this row gets CanDelete and a DeleteMe subscription, which OnDeleteMe removes
        // again.
        var item = new DMPConfigurationViewModel(SynchronizationContext) { Property = "Root Storage Path URL", Value = rootStoragePath, CanDelete = true };
        item.DeleteMe += OnDeleteMe;

        Configuration.Add(item);
        // Disabling the add command keeps the list to at most one root path row.
        CanAddRootStoragePath = false;
        AddRootStoragePathCommand.RaiseCanExecuteChanged();
    }

    private async Task RestartCOSAsServiceAsync()
    {
        // The flag is checked and set before the first await, so a second click during a restart
        // returns here without restarting again.
        if (RestartingCOS) return;
        RestartingCOS = true;

        await CameraOffloadServiceControl.RestartCameraOffloadServiceAsync();
        // After the restart, info is fetched again from the control rather than passed in.
        await SetCameraOffloadServiceInfoAsync();

        RestartingCOS = false;
    }

    private async Task StartCOSAsConsoleAsync()
    {
        // A console start is refused with a warning while the service is already running.
        if (CameraOffloadServiceControl.IsCameraOffloadServiceRunning())
        {
            UUIMessageBox.Show(Application.Current.MainWindow, Resources.Strings.COSAlreadyRunning, string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }

        // A cancelled dialog or an empty path ends the command without starting anything.
        if (!GetCOSStartArguments(out var path, out var useDifferentUser, out var userName, out var password))
        {
            return;
        }

        var cosInfoResult = await CameraOffloadServiceControl.StartAsConsoleAsync(path, useDifferentUser, userName, password);

        if (!cosInfoResult.Succeeded)
        {
            UUIMessageBox.Show(Application.Current.MainWindow, Resources.Strings.CanNotStartCOS.FormatInvariant(Environment.NewLine, cosInfoResult.Message), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        // The info returned by the start call is used directly, so no second fetch is made.
        await SetCameraOffloadServiceInfoAsync(cosInfoResult.Value);

        // An application restart is offered only after a successful console start.
        RestartApplicationWhenNeeded();
    }

    private bool GetCOSStartArguments(out string path, out bool useDifferentUser, out string userName, out string password)
    {
        // The dialog view model is disposed when this method returns, after its values have been
        // copied to the out parameters.
        using var vm = new COSConsoleArgumentsViewModel(SynchronizationContext);

        var dialog = new COSConsoleArgumentsDialog
        {
            Owner = Application.Current.MainWindow,
            DataContext = vm
        };

        // ShowDialog returns a nullable bool. Only an explicit true counts as accepted, so both
        // null and false count as cancelled.
        var result = dialog.ShowDialog() == true;

        path = vm.Path;
        useDifferentUser = vm.UseDifferentUser;
        userName = vm.UserName;
        password = vm.Password;

        // The out values are filled even after a cancel, so callers must go by the return value.
        return result && !string.IsNullOrEmpty(path);
    }

    private void RestartApplicationWhenNeeded()
    {
        var answer = UUIMessageBox.Show(Application.Current.MainWindow, Resources.Strings.RestartAppForDMP.FormatInvariant(ApplicationInfo.Name, DMP.BusinessLogic.Resources.Strings.string_DMPCommercialName), string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question);
        if (answer != MessageBoxResult.Yes)
        {
            return;
        }

        // ShouldRestart is set before the main window closes, so it is already true when closing
        // begins. Any answer other than Yes leaves the application running.
        ProgramHelpers.ShouldRestart = true;
        Application.Current.MainWindow?.Close();
    }

    private async Task SetCameraOffloadServiceInfoAsync(CameraOffloadInfoModel info = null)
    {
        // When no info is passed in, it is fetched from the control. If that fetch returns null, a
        // status is reported and the previous values stay unchanged.
        info ??= await CameraOffloadServiceControl.GetCameraOffloadServiceInfoAsync();

        if (info == null)
        {
            StatusUpdateService.ReportStatus("Couldn't retrieve Camera Offload Service information.");
            return;
        }

        CameraOffloadServiceInfoViewModel.RootStoragePath = info.RootStoragePath;
        // The explicit cast throws InvalidCastException unless the model's Versions object also
        // implements IReadOnlyDictionary<string, string>.
        CameraOffloadServiceInfoViewModel.Versions = (IReadOnlyDictionary<string, string>)info.Versions;
        CameraOffloadServiceInfoViewModel.AvailableStorageSpaceInBytes = info.AvailableStorageSpaceInBytes;
        CameraOffloadServiceInfoViewModel.UpTime = info.UpTime;
    }

    private void OnOffloadDataSmbMpcIPChanged()
    {
        // Any change, even a change back to the original value, enables saving.
        CanSaveOffloadDataSmbMpcIP = true;
        SaveOffloadDataSmbMpcIPCommand.RaiseCanExecuteChanged();
    }

    private async Task UpdateOffloadDataSmbMpcIPAsync(string value)
    {
        await CameraOffloadServiceControl.SetOffloadDataSmbMpcIPEnvironmentVariableAsync(value);
        // Empty or whitespace input is reported as a deletion. For example, "" gives
        // "OFFLOAD_DATA_SMB_MPC_IP is deleted." and "x" gives "OFFLOAD_DATA_SMB_MPC_IP is set to
        // x.".
        var description = string.IsNullOrWhiteSpace(value) ? "is deleted." : $"is set to {value}.";
        StatusUpdateService.ReportStatus($"OFFLOAD_DATA_SMB_MPC_IP {description}");

        // Saving disables the command until the next edit.
        CanSaveOffloadDataSmbMpcIP = false;
        SaveOffloadDataSmbMpcIPCommand.RaiseCanExecuteChanged();
    }

    private void OnDeleteMe(DMPConfigurationViewModel viewModel)
    {
        // The row is unsubscribed and disposed before removal. The add command is then re-enabled,
        // because only the root path row can be deleted.
        viewModel.DeleteMe -= OnDeleteMe;
        viewModel.Dispose();

        Configuration.Remove(viewModel);
        CanAddRootStoragePath = true;
        AddRootStoragePathCommand.RaiseCanExecuteChanged();
    }
}
