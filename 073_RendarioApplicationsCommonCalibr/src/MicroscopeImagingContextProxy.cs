namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The imaging context proxy that the application creates and hands to the start-up checks.
    /// </summary>
    public class MicroscopeImagingContextProxy : IMicroscopeImagingContextProxy
    {
        public MicroscopeImagingContext GetContext(Rendario.SharedObjects.Optics optics, Rendario.SharedObjects.Acquisition acquisition)
        {
            return MicroscopeImagingContext.GetContext(optics, acquisition);
        }
    }
}
