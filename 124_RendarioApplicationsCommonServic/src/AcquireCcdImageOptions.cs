namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// How a camera image is acquired: with the aligned focus, only an initial image, locally, or on the low-dose path.
    /// </summary>
    public enum AcquireCcdImageOptions
    {
        UseAlignedFocus,
        AcquireInitialImageOnly,
        AcquireImageLocal,
        LowDoseAcquisition
    }
}
