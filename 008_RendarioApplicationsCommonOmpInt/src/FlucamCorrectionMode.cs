namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// How FluCam images are corrected.
    /// </summary>
    public enum FlucamCorrectionMode
    {
    }
}
