// Added: the tomography's STEM acquisition, which ManualInterruptTaskFactory creates: the task library's scan, with the
// dynamic focus on while it scans when asked for, whose image then gets the tilt axis metadata.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.AcquireImage
{
    /// <summary>
    /// Wraps the task library's STEM acquisition. Detector, raster scan, integration count and
    /// description are passed straight through to the inner task. The four dynamic focus properties
    /// stay here and are read only by Execute. After the scan, the tilt axis metadata is written
    /// into the inner task's image.
    /// </summary>
    public class TomoAcquireStemImageWithDynamicFocusTask : IAcquireStemImageWithDynamicFocusTask
    {
        private readonly IAcquireStemImageTask _acquireStemImageTask;
        private readonly IDynamicFocusFactory _dynamicFocusFactory;
        private readonly ITiltAxisMetadataCalculator _tiltAxisMetadataCalculator;

        /// <summary>
        /// Nothing is null-checked here. A null metadata calculator is allowed: Execute then leaves
        /// the image without the tilt axis angle.
        /// </summary>
        public TomoAcquireStemImageWithDynamicFocusTask(IAcquireStemImageTask acquireStemImageTask, IDynamicFocusFactory dynamicFocusFactory, ITiltAxisMetadataCalculator tiltAxisMetadataCalculator)
        {
            _acquireStemImageTask = acquireStemImageTask;
            _dynamicFocusFactory = dynamicFocusFactory;
            _tiltAxisMetadataCalculator = tiltAxisMetadataCalculator;
        }

        /// <summary>
        /// This is the inner task's image, so it is only meaningful after Execute has run the scan.
        /// </summary>
        public MicroscopeImage Image => _acquireStemImageTask.Image;

        public ScanningDetector ScanningDetector { get => _acquireStemImageTask.ScanningDetector; set => _acquireStemImageTask.ScanningDetector = value; }

        public IRasterScanParams RasterScanParams { get => _acquireStemImageTask.RasterScanParams; set => _acquireStemImageTask.RasterScanParams = value; }

        public int IntegrationCount { get => _acquireStemImageTask.IntegrationCount; set => _acquireStemImageTask.IntegrationCount = value; }

        public string AcquisitionDescription { get => _acquireStemImageTask.AcquisitionDescription; set => _acquireStemImageTask.AcquisitionDescription = value; }

        /// <summary>
        /// When this is false, the optics, acquisition and factor below are never read, so they may
        /// stay unset.
        /// </summary>
        public bool UseDynamicFocus { get; set; }

        public Acquisition DynamicFocusAcquisition { get; set; }

        public Optics DynamicFocusOptics { get; set; }

        public double DynamicFocusFactor { get; set; }

        public void Execute()
        {
            if (UseDynamicFocus)
            {
                // The using block disposes the handle even when the scan throws, so dynamic focus
                // is switched off before the exception leaves. In that case no metadata is
                // written.
                using (_dynamicFocusFactory.EnableDynamicFocus(DynamicFocusOptics, DynamicFocusAcquisition, DynamicFocusFactor))
                {
                    _acquireStemImageTask.Execute();
                }
            }
            else
            {
                _acquireStemImageTask.Execute();
            }

            // This runs after the dynamic focus scope has closed, on both paths. Example: with
            // UseDynamicFocus true, the scan runs focused, focus is released, then the angle is
            // added.
            _tiltAxisMetadataCalculator?.AddTiltAxisMetadata(Image);
        }
    }
}
