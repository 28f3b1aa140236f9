namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The imaging context proxy that the application creates and hands to the start-up checks.
    /// </summary>
    public class MicroscopeImagingContextProxy : IMicroscopeImagingContextProxy
    {
    }
}
