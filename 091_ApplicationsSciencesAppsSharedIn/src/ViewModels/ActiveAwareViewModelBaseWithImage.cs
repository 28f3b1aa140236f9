using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// An active-aware view model of a screen that shows images, with the exporter of its images.
    /// </summary>
    public abstract class ActiveAwareViewModelBaseWithImage : ActiveAwareViewModelBase
    {
        protected ActiveAwareViewModelBaseWithImage(SynchronizationContext synchronizationContext, IImageExporter imageExporter)
            : base(synchronizationContext)
        {
            ImageExporter = imageExporter;
        }

        protected IImageExporter ImageExporter { get; }

        /// <summary>
        /// Whether the Fourier transform of the displayed image may be shown; a screen that offers none overrides it.
        /// </summary>
        protected virtual bool CanLoadFft(IImageDataModel imageDataModelArgument) => imageDataModelArgument?.MicroscopeImage != null;

        /// <summary>
        /// Has every command created through the base re-query whether it can execute.
        /// </summary>
        protected void RaiseCanExecuteChangedForAllBaseCommands()
        {
            foreach (var command in Commands)
            {
                command.RaiseCanExecuteChanged();
            }
        }
    }
}
