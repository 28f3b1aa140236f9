// Stand-in for the Visualizer library's video export view model, the base of the EPU-D one (052): it keeps the folder that the
// video is written to; it exports nothing.
using System;
using System.Threading;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Visualizer.Interfaces;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.ViewModels
{
    public class VideoExportViewModel : ViewModelBase
    {
        public VideoExportViewModel(
            SynchronizationContext synchronizationContext,
            IDirectoryHelper directoryHelper,
            IVideoExportService videoExportService,
            IVideoExportValidationRules validationRules,
            IStatusUpdateService statusUpdateService,
            ILogService logService,
            IInstrumentLockService lockService)
            : base(synchronizationContext)
        {
            if (directoryHelper == null || videoExportService == null || validationRules == null || lockService == null)
            {
                throw new ArgumentNullException(directoryHelper == null ? nameof(directoryHelper)
                    : videoExportService == null ? nameof(videoExportService)
                    : validationRules == null ? nameof(validationRules) : nameof(lockService));
            }
        }

        public string OutputFolder
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
