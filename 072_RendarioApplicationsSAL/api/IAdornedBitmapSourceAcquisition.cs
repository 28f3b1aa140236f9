// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionAdornedBitmapSource.</summary>
    public interface IAdornedBitmapSourceAcquisition
    {
        IAdornedBitmapSource AcquireImage(ImageGrabSettings grabSettings);
        IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettingsFile);
        IAdornedBitmapSource GetImage(ImageGetSettings getImageSettings);
        IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings);
    }
}
