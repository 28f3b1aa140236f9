using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Runs instrument tasks for the application.
    /// </summary>
    public interface ITaskExecutionService
    {
        /// <summary>
        /// Sets the optics on the instrument, trying at most the given number of times.
        /// </summary>
        void SetOptics(Optics optics, double attempts);

        /// <summary>
        /// Sets STEM optics on the instrument; with retry set, a failed try is made once more.
        /// </summary>
        void SetStemOptics(Optics optics, bool retry);

        /// <summary>
        /// Moves the stage on the masked axes and waits the settling time (seconds) after the move.
        /// </summary>
        void MoveStage(StagePosition position, StageAxisMask mask, double settlingTime, StageMovementOptions options);

        /// <summary>
        /// Acquires a camera image with the acquisition settings (camera, binning, readout area,
        /// exposure), having set the optics first when setOptics is given.
        /// </summary>
        MicroscopeImage AcquireCcdImage(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
            bool setOptics, AcquireCcdImageOptions options, IStatusUpdateService statusUpdateService, IImageStorageParameters imageStorageParameters = null,
            bool isPreview = false, Rendario.Applications.Common.Tasks.IAutomateColumnValvesService automateColumnValvesService = null, bool keepColumnValvesOpen = false);

        /// <summary>
        /// Acquires a camera image in diffraction with the acquisition settings, having set the
        /// optics; the low dose shutters are ensured when asked.
        /// </summary>
        MicroscopeImage AcquireCcdImageDiffraction(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
            bool ensureLowDoseShutters, IAcquireTestImageService acquireTestImageService = null, IStatusUpdateService progressReportingService = null,
            Rendario.Applications.Common.Tasks.IAutomateColumnValvesService automateColumnValvesService = null);

        /// <summary>
        /// Acquires a preview with a fractionating camera: gives the integrated image, and the
        /// integrated and intermediate images as a set.
        /// </summary>
        MicroscopeImage AcquirePreviewImage(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
            ref IPreviewMicroscopeImageSet previewImageSet, IStatusUpdateService progressReportingService = null);

        /// <summary>
        /// Sets the STEM optics and acquires a scanned image with the acquisition's scanning detector.
        /// </summary>
        MicroscopeImage AcquireStemImage(Acquisition acquisition, Optics optics, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
            IStatusUpdateService statusUpdateService);
    }
}
