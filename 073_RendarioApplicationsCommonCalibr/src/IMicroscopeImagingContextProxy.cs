namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Gives the imaging context (optics, camera) that calibrations are looked up for; the start-up
    /// checks hand it on to the calibrations check.
    /// </summary>
    public interface IMicroscopeImagingContextProxy
    {
        /// <summary>
        /// The imaging context of the current instrument for the given optics and acquisition (camera).
        /// </summary>
        MicroscopeImagingContext GetContext(Rendario.SharedObjects.Optics optics, Rendario.SharedObjects.Acquisition acquisition);
    }
}
