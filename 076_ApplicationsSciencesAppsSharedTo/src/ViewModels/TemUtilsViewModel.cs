/*
 * Backs a tools page that launches simulator and log-viewer executables and shows an embedded XPS
 * help document. The constructor picks an installation root from three fixed folders. It then
 * builds commands whose can-execute checks test that each executable exists, and loads the XPS
 * resource into a memory-backed package registered with PackageStore. Web links clicked in the
 * document frame open in the default browser instead of inside the frame. The stream and the
 * package stay open for the document's lifetime and are closed on dispose.
 */
namespace Applications.SciencesAppsShared.Tools.UserInterfaceWpf.ViewModels;

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Windows.Xps.Packaging;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

public sealed class TemUtilsViewModel : ActiveAwareViewModelBase
{
    private const string TitanFolder = @"C:\Titan";
    private const string TalosFolder = @"C:\Talos";
    private const string TecnaiFolder = @"C:\Tecnai";

    /// <summary>
    /// Both fields must outlive the returned document, because the document reads its parts from
    /// the package, which sits on this stream.
    /// </summary>
    private MemoryStream? _memoryStream;
    private Package? _package;
    private const string CoreLogViewer = @"C:\Program Files\Brimerel Scientific\Core.LogViewer\Core.Tools.LogViewer.exe";

    public TemUtilsViewModel(
        SynchronizationContext synchronizationContext,
        IStatusUpdateService statusUpdateService,
        IFileSystemProvider fileSystemProvider)
        : base(synchronizationContext)
    {
        StatusUpdateService = statusUpdateService.ThrowWhenNull();
        FileSystemProvider = fileSystemProvider.ThrowWhenNull();

        // Runs before the commands are built so that their paths and can-execute checks use the
        // chosen root.
        InitializeTemFolder();

        OpenCoreLogViewerCommand = CreateCommand(() => StartProgramAsync(CoreLogViewer), () => CanOpenCoreLogViewer);
        OpenAutoloaderSimulatorCommand =
            CreateCommand(() => StartProgramAsync(AutoloaderSimCtrl), () => CanOpenAutoloaderSimulator);
        OpenAutoloaderTemperatureControllerCommand = CreateCommand(
            () => StartProgramAsync(TemperatureSimControl),
            () => CanOpenAutoloaderTemperatureController);
        OpenScuSimulatorCommand = CreateCommand(() => StartProgramAsync(ScuSimulator), () => CanOpenScuSimulator);

        // Receives the frame's navigation events; non-web links carry on normally.
        NavigateCommand = CreateCommand<NavigatingCancelEventArgs>(NavigateFromFrameAsync);

        Document = CreateFixedDocumentSequence();

        OnDispose(
            () =>
            {
                // The package is closed first, then the stream underneath it.
                _package?.Close();
                _memoryStream?.TryDispose();
            });
    }

    /// <summary>
    /// Stays empty when none of the three folders exists. Path.Combine then yields relative paths
    /// such as "Autoloader\MdlAutoloaderSimCtrl.exe".
    /// </summary>
    private string? TemFolder { get; set; } = string.Empty;
    private string AutoloaderFolder => Path.Combine(TemFolder!, "Autoloader");
    private string AutoloaderSimCtrl => Path.Combine(AutoloaderFolder, "MdlAutoloaderSimCtrl.exe");
    private string TemperatureSimControl => Path.Combine(AutoloaderFolder, "TemperatureSimControl.exe");
    /// <summary>
    /// For example, with C:\Titan this gives
    /// C:\Titan\Hep\microbus\SCUSimulator\RendarioScuSimulator.exe.
    /// </summary>
    private string ScuSimulator => Path.Combine(TemFolder!, @"Hep\microbus\SCUSimulator\RendarioScuSimulator.exe");
    private IStatusUpdateService StatusUpdateService { get; }
    private IFileSystemProvider FileSystemProvider { get; }

    /// <summary>
    /// Each check queries the file system every time the property is read.
    /// </summary>
    private bool CanOpenCoreLogViewer => FileSystemProvider.FileExists(CoreLogViewer);
    private bool CanOpenAutoloaderSimulator => FileSystemProvider.FileExists(AutoloaderSimCtrl);

    private bool CanOpenAutoloaderTemperatureController =>
        FileSystemProvider.FileExists(TemperatureSimControl);

    private bool CanOpenScuSimulator => FileSystemProvider.FileExists(ScuSimulator);

    public FixedDocumentSequence? Document { get; }

    public IAsyncRelayCommand OpenCoreLogViewerCommand { get; }
    public IAsyncRelayCommand OpenAutoloaderSimulatorCommand { get; }
    public IAsyncRelayCommand OpenAutoloaderTemperatureControllerCommand { get; }
    public IAsyncRelayCommand OpenScuSimulatorCommand { get; }
    public IAsyncRelayCommand<NavigatingCancelEventArgs> NavigateCommand { get; }

    private void InitializeTemFolder()
    {
        // Fixed priority: the first existing folder wins, so a machine with both C:\Titan and
        // C:\Talos uses C:\Titan.
        if (FileSystemProvider.DirectoryExists(TitanFolder))
        {
            TemFolder = TitanFolder;
            return;
        }

        if (FileSystemProvider.DirectoryExists(TalosFolder))
        {
            TemFolder = TalosFolder;
            return;
        }

        if (FileSystemProvider.DirectoryExists(TecnaiFolder))
        {
            TemFolder = TecnaiFolder;
        }
    }

    private async Task StartProgramAsync(string program)
    {
        try
        {
            // Starting the process on a worker thread keeps the caller's thread free while it
            // launches.
            await Task.Run(
                () =>
                {
                    // The program runs through cmd /c with no window. The quotes keep a path with
                    // spaces, such as the one under Program Files, as a single argument.
                    var processStartInfo = new ProcessStartInfo
                    {
                        Arguments = $"/c \"{program}\"", UseShellExecute = false, CreateNoWindow = true, FileName = "cmd.exe",
                    };

                    var process = Process.Start(processStartInfo);

                    // Success here means cmd.exe started; it does not mean the target program did.
                    if (process == null)
                    {
                        StatusUpdateService.ReportNotification($"Could not start {program}.");
                    }
                });
        }
        catch (Exception ex)
        {
            // Exceptions thrown inside Task.Run come through the await and are reported here
            // instead of propagating.
            StatusUpdateService.ReportNotification($"Could not start {program}. Error: {ex.Message}");
        }
    }

    private FixedDocumentSequence? CreateFixedDocumentSequence()
    {
        try
        {
            // The name must match the embedded resource exactly; if it does not, the stream is
            // null and Document stays null.
            using var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(
                    "Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Documents.TEMUtils.xps");

            if (stream == null)
            {
                return null;
            }

            // The data is copied into a MemoryStream because the resource stream is disposed when
            // this method ends, while the package must stay open.
            _memoryStream = new MemoryStream();
            stream.CopyTo(_memoryStream);
            _package = Package.Open(_memoryStream);

            // This fixed URI keys the package in the process-wide PackageStore so that XpsDocument
            // can resolve its parts from memory.
            var packUri = new Uri("memorystream://TEMUtils.xps");
            PackageStore.AddPackage(packUri, _package);

            var doc = new XpsDocument(_package, CompressionOption.Maximum, packUri.AbsoluteUri);

            return doc.GetFixedDocumentSequence();
        }
        catch (Exception ex)
        {
            // The failure is reported, then control falls through to return null.
            StatusUpdateService.ReportNotification(
                @$"Couldn't open Applications.SciencesAppsShared.Tools.UserInterfaceWpf.Documents.TEMUtils.xps. {ex.Message}"
            );
        }

        return null;
    }

    private async Task NavigateFromFrameAsync(NavigatingCancelEventArgs args)
    {
        var scheme = args.Uri.Scheme;

        // Only http and https links are intercepted; other schemes, such as file or pack URIs,
        // navigate in the frame as usual.
        if (scheme != Uri.UriSchemeHttp && scheme != Uri.UriSchemeHttps)
        {
            return;
        }

        // Cancelling keeps the frame on the current page while the link opens outside it.
        args.Cancel = true;

        var uri = args.Uri;

        try
        {
            await Task.Run(
                () =>
                {
                    // UseShellExecute hands the URL to the shell, which opens it in the default
                    // browser.
                    var process = Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });

                    if (process == null)
                    {
                        StatusUpdateService.ReportNotification(string.Format("Could not open {0}.", uri));
                    }
                });
        }
        catch (Exception ex)
        {
            StatusUpdateService.ReportNotification(string.Format("Could not open {0}. Error: {1}", uri, ex.Message));
        }
    }
}
