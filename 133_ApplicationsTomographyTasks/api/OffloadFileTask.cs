// Added: the task that a saved tilt image runs after its file is written, written from its caller (SaveTemImageActivity):
// it hands the file to the image offloader; a failure of the DMP acquisition run is handed on and the series goes on.
using System;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Activities;
using Applications.Tomography.BusinessLogic.DMP;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.TaskScheduling;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.DMP
{
    /// <summary>
    /// Every property must be set before Execute, because each one is handed unchanged to
    /// IImageOffloader.OffloadFile.
    /// </summary>
    public class OffloadFileTask : ITask
    {
        private readonly IImageOffloader _imageOffloader;
        private readonly IStatusUpdateService _statusUpdateService;

        /// <summary>
        /// The scheduler is accepted but not kept. The status service is not null-checked, and with
        /// null the status message is skipped.
        /// </summary>
        public OffloadFileTask(IImageOffloader imageOffloader, ITomoTaskScheduler scheduler, IStatusUpdateService statusUpdateService)
        {
            _imageOffloader = imageOffloader ?? throw new ArgumentNullException(nameof(imageOffloader));
            _statusUpdateService = statusUpdateService;
        }

        public string SessionName { get; set; }
        public string SessionId { get; set; }
        public string PositionName { get; set; }
        public MicroscopeImage Image { get; set; }
        public string AbsoluteOutputFilePath { get; set; }
        public OffloadFileType OffloadFileType { get; set; }
        /// <summary>
        /// Zero-based. The status message shows it plus one.
        /// </summary>
        public int CurrentImageId { get; set; }
        public int TotalTilts { get; set; }
        public DoseFractionsFormat DoseFractionsFormat { get; set; }
        public IDMPSession DMPSession { get; set; }
        public IDMPAcquisitionRunActivity DMPActivity { get; set; }
        /// <summary>
        /// When this is null, a DMP acquisition run failure is swallowed without any notice.
        /// </summary>
        public Action<DMPAcquisitionRunException> OnDMPException { get; set; }

        public void Execute()
        {
            // For example, CurrentImageId 0 and TotalTilts 41 give "Offloading image 1 of 41".
            _statusUpdateService?.ReportStatus($"Offloading image {CurrentImageId + 1} of {TotalTilts} of {PositionName}.");
            try
            {
                _imageOffloader.OffloadFile(SessionName, SessionId, PositionName, Image, AbsoluteOutputFilePath, OffloadFileType,
                    CurrentImageId, TotalTilts, DoseFractionsFormat, DMPSession, DMPActivity);
            }
            catch (DMPAcquisitionRunException e)
            {
                // Only DMPAcquisitionRunException is caught here. Any other exception from the
                // offloader reaches the caller.
                OnDMPException?.Invoke(e);
            }
        }
    }
}
