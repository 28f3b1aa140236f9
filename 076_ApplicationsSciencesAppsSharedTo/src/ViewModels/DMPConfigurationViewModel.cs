/*
 * Represents one key/value row of the JSON settings file shown in a list. A row cannot remove
 * itself: DeleteMeCommand raises DeleteMe with this instance, and the subscribed owner
 * unsubscribes, disposes and removes it.
 */
using System;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

/// <summary>
/// View model for a row in the DMP.json file.
/// </summary>
public class DMPConfigurationViewModel : ViewModelBase
{
    public IRelayCommand DeleteMeCommand { get; }

    public string Property
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public string Value
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public bool CanEdit
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Only rows built by DMPTaskViewModel.AddRootStoragePath set this to true.
    /// </summary>
    public bool CanDelete
    {
        get => GetProperty<bool>();
        set => SetProperty(value);
    }

    public event Action<DMPConfigurationViewModel> DeleteMe;
    
    public DMPConfigurationViewModel(SynchronizationContext synchronizationContext) : base(synchronizationContext)
    {
        // Because of the null-conditional call, running the command with no subscriber does
        // nothing.
        DeleteMeCommand = CreateCommand(() => DeleteMe?.Invoke(this));
    }
}
