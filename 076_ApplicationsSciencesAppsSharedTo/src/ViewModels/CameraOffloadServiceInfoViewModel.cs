/*
 * Carries status values reported by the running offload service (uptime, root storage path, free
 * space in bytes, and version strings keyed by name) for binding. DMPTaskViewModel refills it
 * after each successful info fetch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

public class CameraOffloadServiceInfoViewModel : ViewModelBase
{
    public TimeSpan UpTime
    {
        get => GetProperty<TimeSpan>();
        set => SetProperty(value);
    }

    public string RootStoragePath
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public ulong AvailableStorageSpaceInBytes
    {
        get => GetProperty<ulong>();
        set => SetProperty(value);
    }

    public IReadOnlyDictionary<string, string> Versions
    {
        get => GetProperty<IReadOnlyDictionary<string, string>>();
        set => SetProperty(value);
    }

    public CameraOffloadServiceInfoViewModel(SynchronizationContext synchronizationContext) : base(synchronizationContext)
    {
        // Starts with an empty map, so bindings see no entries rather than null before the first
        // refresh.
        Versions = new Dictionary<string, string>();
    }
}
