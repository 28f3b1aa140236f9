/*
 * Lets the user raise a simulated traffic-light subsystem event from a tools tab. The constructor
 * gets a client from the factory and fills the subsystem list with a leading "Random" entry
 * followed by the client's subsystem names. It then preselects the first entry of each list. The
 * command passes both selected strings to the client and reports the subsystem name that comes
 * back.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.TrafficLight.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.TrafficLight.Simulation.TrafficLight;
using Rendario.Applications.Common.Services;
using JalsaFen.Core.Utilities.Extensions;

public class ToolsTabTrafficLightViewModel : ActiveAwareViewModelBase
{
    private readonly IOfflineTrafficLight? _offlineTrafficLight;
    private readonly IStatusUpdateService _statusUpdateService;

    public ToolsTabTrafficLightViewModel(
        SynchronizationContext synchronizationContext,
        ITrafficLightClientFactory trafficLightClientFactory,
        IStatusUpdateService statusUpdateService)
        : base(synchronizationContext)
    {
        _ = trafficLightClientFactory.ThrowWhenNull();
        _statusUpdateService = statusUpdateService.ThrowWhenNull();

        // The factory must return an IOfflineTrafficLight. Any other client leaves this field
        // null, and the list setup below fails when it dereferences it.
        _offlineTrafficLight = trafficLightClientFactory.CreateTrafficLightClient() as IOfflineTrafficLight;

        TriggerSubSystemErrorCommand = CreateCommand(TriggerSubSystemErrorAsync);

        InitializeTrafficLightSubsystemList();

        // Preselects "Error", the first severity entry.
        SelectedTrafficLightSeverity = TrafficLightSeverityStates.First();
    }

    public string? SelectedTrafficLightSubsystem
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public string? SelectedTrafficLightSeverity
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public ObservableCollection<string> TrafficLightSubsystemItems { get; } = new();

    public ObservableCollection<string> TrafficLightSeverityStates { get; } = new()
    {
        "Error",
        "Warning",
        "Not Ready",
    };

    public IAsyncRelayCommand TriggerSubSystemErrorCommand { get; }

    private void InitializeTrafficLightSubsystemList()
    {
        // "Random" goes first so that it becomes the default selection. It is passed to the client
        // as the subsystem name, like any other entry.
        TrafficLightSubsystemItems.Add("Random");
        var subsystems = _offlineTrafficLight!.GetSubsystemNames();
        foreach (var subsystem in subsystems)
        {
            TrafficLightSubsystemItems.Add(subsystem);
        }

        SelectedTrafficLightSubsystem = TrafficLightSubsystemItems.FirstOrDefault();
    }

    private async Task TriggerSubSystemErrorAsync()
    {
        // The name the client returns is reported, not the selected item, so the status message
        // shows whatever subsystem the client names.
        var subsystemName = await _offlineTrafficLight!.TriggerSubSystemErrorByUserAsync(
            SelectedTrafficLightSubsystem,
            SelectedTrafficLightSeverity);

        _statusUpdateService.ReportStatus($"User triggered a Traffic Light {subsystemName} subsystem event.");
    }
}
