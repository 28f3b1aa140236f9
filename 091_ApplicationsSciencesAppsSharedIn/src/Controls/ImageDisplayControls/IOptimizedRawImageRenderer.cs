using Rendario.Imaging;
using Rendario.Imaging.Wpf;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Controls.ImageDisplayControls
{
    /// <summary>
    /// An interface for the RawImageRenderer Class 
    /// This Renderer should only render when needed.
    /// </summary>
    public interface IOptimizedRawImageRenderer : Rendario.Imaging.Wpf.ImageRenderer
    {
        #region Methods

        /// <summary>
        /// Connects the RawImage and the ImageRenderer
        /// </summary>
        /// <param name="rawImage">The RawImage</param>
        void Connect(RawImage rawImage);

        /// <summary>
        /// Disconnects the RawImage and the ImageRenderer
        /// </summary>
        void Disconnect();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the IsRendererEnabled
        /// </summary>
        bool IsRendererEnabled { get; set; }
        #endregion
    }
}
