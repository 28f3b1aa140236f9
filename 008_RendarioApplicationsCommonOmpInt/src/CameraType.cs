namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Camera type to be used
    /// </summary>
    public enum CameraType
    {
        /// <summary>
        /// Unknown ( do not use it )
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Main camera (FluCam). ContinuousTrainInitialize will be called
        /// </summary>
        FluCam = 1,
        /// <summary>
        /// Service camer (ServiceCam). ContinuousTrainInitialize must be called before
        /// </summary>
        ServiceCam = 2
    }
}
