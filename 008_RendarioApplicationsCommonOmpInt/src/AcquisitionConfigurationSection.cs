namespace Rendario.Applications.Common.Omp.Interface
{
    public enum AcquisitionConfigurationSection
    {
        FramesSummed,
        NoiseReduction,
        ElectronCountingEnabled,
        AlignIntegratedImageEnabled,
        SuperResolutionFactor,
    }
}
