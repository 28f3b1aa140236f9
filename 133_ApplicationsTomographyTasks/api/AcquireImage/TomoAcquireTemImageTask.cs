// Added: the tomography's TEM acquisition, which ManualInterruptTaskFactory creates: the task library's acquisition, whose
// image then gets the tilt axis metadata.
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.AcquireImage
{
    /// <summary>
    /// Wraps the task library's image acquisition. Settings are forwarded to the inner task, and
    /// once it has run, the tilt axis metadata is written into its result.
    /// </summary>
    public class TomoAcquireTemImageTask : IAcquireImageTask
    {
        private readonly IAcquireImageTask _acquireImageTask;
        private readonly ITiltAxisMetadataCalculator _tiltAxisMetadataCalculator;

        public TomoAcquireTemImageTask(IAcquireImageTask acquireImageTask, ITiltAxisMetadataCalculator tiltAxisMetadataCalculator)
        {
            _acquireImageTask = acquireImageTask;
            _tiltAxisMetadataCalculator = tiltAxisMetadataCalculator;
        }

        public MicroscopeImage Result => _acquireImageTask.Result;

        /// <summary>
        /// Image and Result both return the inner task's Result, so callers may use either name.
        /// </summary>
        public MicroscopeImage Image => Result;

        public Acquisition AcquisitionSettings { get => _acquireImageTask.AcquisitionSettings; set => _acquireImageTask.AcquisitionSettings = value; }

        public int IntegrationCount { get => _acquireImageTask.IntegrationCount; set => _acquireImageTask.IntegrationCount = value; }

        public string AcquisitionDescription { get => _acquireImageTask.AcquisitionDescription; set => _acquireImageTask.AcquisitionDescription = value; }

        public void Execute()
        {
            _acquireImageTask.Execute();
            // The image comes from the inner task's WaitForResult, not from Result. If the
            // calculator is null, no metadata is written.
            _tiltAxisMetadataCalculator?.AddTiltAxisMetadata(_acquireImageTask.WaitForResult());
        }

        /// <summary>
        /// Forwards straight to the inner task and adds no metadata again, so callers may call it
        /// after Execute.
        /// </summary>
        public MicroscopeImage WaitForResult() => _acquireImageTask.WaitForResult();
    }
}
