namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The acquisition settings of the fluorescent-screen camera (FluCam).
    /// </summary>
    public interface IFlucamAcqParams : ICameraAcqParams
    {
        double ExposureTime { get; set; }
        double Gain { get; set; }
        bool DualExposure { get; set; }
        double ExposureTime2nd { get; set; }
        double DualExposureCorrection { get; set; }
        FlucamCorrectionMode CorrectionMode { get; set; }
    }
}
