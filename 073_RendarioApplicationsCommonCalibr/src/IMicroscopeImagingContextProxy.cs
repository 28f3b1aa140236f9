namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// Gives the imaging context (optics, camera) that calibrations are looked up for; the start-up
    /// checks hand it on to the calibrations check.
    /// </summary>
    public interface IMicroscopeImagingContextProxy
    {
        /// <summary>
        /// The imaging context of the given optics and acquisition (camera), on the current instrument.
        /// </summary>
        MicroscopeImagingContext GetContext(Rendario.SharedObjects.Optics optics, Rendario.SharedObjects.Acquisition acquisition);
    }
}
