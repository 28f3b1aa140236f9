/*
 * Holds the inputs that a modal dialog collects before a console start: an executable path,
 * whether to run under another account, and that account's name and password. OKCommand and
 * CancelCommand only record true or false in Result. The caller reads the four inputs after the
 * dialog closes. Each getter hands GetProperty a lambda for its starting value.
 */
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Resources;
using Prism.Interactivity.InteractionRequest;

namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

public sealed class COSConsoleArgumentsViewModel : ViewModelBase, INotification
{
    public object Content { get; set; }
    public string Title { get; set; } = Strings.COSArgumentsDialogTitle;
    public string Path
    {
        get => GetProperty(() => @"c:\SB\CameraOffloadService\bin\Debug\CameraOffloadService.Host");
        set => SetProperty(value);
    }

    public bool UseDifferentUser
    {
        get => GetProperty(() => true);
        set => SetProperty(value);
    }

    public string UserName
    {
        get => GetProperty(() => "DMPService");
        set => SetProperty(value);
    }

    public string Password
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    /// <summary>
    /// Result stays null until a command runs, and its setter is private, so only OKCommand and
    /// CancelCommand can set it.
    /// </summary>
    public bool? Result
    {
        get => GetProperty<bool?>();
        private set => SetProperty(value);
    }
    
    public IRelayCommand OKCommand { get; }

    public IRelayCommand CancelCommand { get;}

    public COSConsoleArgumentsViewModel(SynchronizationContext synchronizationContext) : base(synchronizationContext)
    {
        OKCommand = CreateCommand(() => Result = true);

        CancelCommand = CreateCommand(() => Result = false);
    }
}
