namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// A camera that counts electrons.
    /// </summary>
    public interface ICounting
    {
        /// <summary>
        /// Whether the camera also takes linear (integrating) images.
        /// </summary>
        bool IsLinearModeSupported { get; }
    }
}
