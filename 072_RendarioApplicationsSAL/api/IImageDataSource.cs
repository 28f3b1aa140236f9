// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Linq;
using System.Drawing;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;
using System.Windows;
using Rendario.Common.Quantities;
using Rendario.Common.Metadata;
using AdornedImage = Rendario.Imaging.AdornedImage;
using RawImage = Rendario.Imaging.RawImage;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageDataSource, ImageDataSourceBase.</summary>
    public interface IImageDataSource
    {
        IAdornedImageAcquisition AdornedImageAcquisition { get; }
        IAdornedBitmapSourceAcquisition AdornedBitmapSourceAcquisition { get; }
        /// <summary>
        /// Takes the same ScanSettings type that ReadCurrentScanSettings and
        /// ReadFullFrameScanSettings return, so a caller can read settings, change them and apply
        /// them back.
        /// </summary>
        void ApplyCurrentScanSettings(ScanSettings settingsToApply);
        double Gain { get; set; }
        BeamType GetImagingSourceType();
        /// <summary>
        /// Returns the same state type that StateChanged carries, so a caller can read it once and
        /// then follow changes through the event.
        /// </summary>
        ImageDataSourceState GetState();
        /// <summary>
        /// Unlike GrabImage, returns no image and takes an ImageGrabSettingsFile rather than
        /// ImageGrabSettings.
        /// </summary>
        void GrabDiskImage(ImageGrabSettingsFile grabSettings);
        AdornedImage GrabImage(ImageGrabSettings grabSettings);
        ILut LUT { get; }
        IMixParameters MixParameters { get; }
        double Offset { get; set; }
        ScanSettings ReadCurrentScanSettings();
        ScanSettings ReadFullFrameScanSettings();
        void SetActiveInQuad();
        void StartAcquiring();
        event EventHandler<EventArgs<ImageDataSourceState>> StateChanged;
        void StopAcquiring();
        /// <summary>
        /// Typed as object, so callers must cast the result themselves.
        /// </summary>
        object GetImageSource();
    }
}
