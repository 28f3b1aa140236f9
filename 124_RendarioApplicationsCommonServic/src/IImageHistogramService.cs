using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.Imaging.DisplayClient;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// This defines a histogram service used to update histogram setup as the image changes
    /// </summary>
    /// <remarks><para>
    /// The purpose of this service is to provide a set of interfaces for setting
    /// histogram image. Whenever a new histogram image is set, the histogram
    /// and area setup may be updated depending on the state of the service.
    /// </para>
    /// <para>
    /// Service implementations may choose to use IAutoStarService to determine what parameter
    /// setup or coordinate system to use when the image changes.
    /// </para>
    /// </remarks>
    public interface IImageHistogramService
    {
        /// <summary>
        /// Set the histogram image
        /// </summary>
        /// <param name="image">microscope image</param>
        /// <param name="layer">Image Layer to update (Optional)</param>
        void SetImage(MicroscopeImage image, RawImageLayer layer);
        /// <summary>
        /// Set the histogram image
        /// </summary>
        /// <param name="image">microscope image</param>
        /// <param name="layer">Image Layer to update (Optional)</param>
        /// <param name="minimum">minimum value</param>
        /// <param name="maximum">maximum value</param>
        void SetImage(MicroscopeImage image, RawImageLayer layer, double minimum, double maximum);
        /// <summary>
        /// Set the histogram image
        /// </summary>
        /// <param name="image">microscope image</param>
        /// <param name="layer">Image Layer to update (Optional)</param>
        /// <param name="minimum">minimum value</param>
        /// <param name="maximum">maximum value</param>
        /// <param name="option">specify the preferred auto-levels option when image is set</param>
        void SetImage(MicroscopeImage image, RawImageLayer layer, double minimum, double maximum, AutoLevelsOption option);
        /// <summary>
        /// Set the histogram image
        /// </summary>
        /// <param name="image">microscope image</param>
        /// <param name="layer">Image Layer to update (Optional)</param>
        void SetImage(MicroscopeImage image, RawImageLayer layer, AutoLevelsOption option);
        /// <summary>
        /// Resets the state of the service
        /// </summary>
        void Reset();
        /// <summary>
        /// Get the state of the service.  This state object is a means of tracking
        /// the state of the service, which isn't necessarily user parametesr.  For
        /// changes to user parameters, use the Settings object.
        /// </summary>
        HistogramState GetState();
        /// <summary>
        /// Set the state of the histogram service
        /// </summary>
        void SetState(HistogramState state);
        /// <summary>
        /// Display the histogram to the user.  This has no effect on whether the
        /// the histogram service automatically updates its state with new images.
        /// </summary>
        void Show();
        /// <summary>
        /// Hide the histogram from the user.  This has no effect on whether the
        /// the histogram service automatically updates its state with new images.
        /// </summary>
        void Hide();
        /// <summary>
        /// Sets the instrument mode
        /// </summary>
        /// <param name="mode"></param>
        /// <remarks><para>
        /// For certain applications, sets default minimum and maximum histogram values based on instrument mode</para>
        /// </remarks>
        void SetMode(InstrumentMode mode);
    }
}
