namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// The imaging context proxy that the application creates and hands to the start-up checks.
    /// </summary>
    public class MicroscopeImagingContextProxy : IMicroscopeImagingContextProxy
    {
        public MicroscopeImagingContext GetContext(Rendario.SharedObjects.Optics optics, Rendario.SharedObjects.Acquisition acquisition)
        {
            var context = MicroscopeImagingContext.GetCurrentContext(acquisition?.Camera?.Name == null);
            if (acquisition?.Camera?.Name != null)
            {
                context.CameraName = acquisition.Camera.Name;
            }

            if (optics?.SpotIndex != null)
            {
                context.SpotSizeIndex = (uint)optics.SpotIndex.Value;
            }

            return context;
        }
    }
}
