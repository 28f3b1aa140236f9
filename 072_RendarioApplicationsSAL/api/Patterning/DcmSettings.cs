// Class of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Patterning
{
    /// <summary>
    /// How drift-corrected milling runs: its rescan grab settings, the measurement and fit to use
    /// (null: the engine's own), whether the drift is predicted, and what happens at the start of a job.
    /// </summary>
    public class DcmSettings
    {
        public ImageGrabSettingsDcm ImageGrabSettings { get; set; }

        public RescanImageUpdate RescanImageUpdate { get; set; }

        public DriftCoefficientsUpdate DriftCoefficientsUpdate { get; set; }

        public bool Predictive { get; set; }

        public bool ReduceDCMRasteringAtJobStart { get; set; }

        public bool ResetDCMOffsetAtJobStart { get; set; } = true;
    }
}
