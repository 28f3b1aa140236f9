namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera with the acquisition parameters to use on it.
    /// </summary>
    public class CameraSetting : ICameraSetting
    {
        public CameraSetting(ICameraDetector detector, ICameraAcqParams acqParams)
        {
            Detector = detector;
            AcqParams = acqParams;
        }

        public ICameraDetector Detector { get; }

        public ICameraAcqParams AcqParams { get; }
    }
}
