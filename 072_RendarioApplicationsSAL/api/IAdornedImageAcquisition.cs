// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionAdornedImage.</summary>
    public interface IAdornedImageAcquisition
    {
        AdornedImage AcquireImage(ImageGrabSettings grabSettings);
        IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettings);
        void AcquireDiskImage(ImageGrabSettingsFile grabSettings);
        AdornedImage GetImage(ImageGetSettings getImageSettings);
        RawImage GetRawImage(ImageGetSettings getImageSettings);
        System.Collections.Generic.IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings);
    }
}
