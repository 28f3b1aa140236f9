namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera with the acquisition parameters to use on it.
    /// </summary>
    public interface ICameraSetting
    {
        ICameraDetector Detector { get; }
        ICameraAcqParams AcqParams { get; }
    }
}
