// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionAdornedImageStreamSource.</summary>
    public interface IAdornedImageStreamAcquisition
    {
        System.Collections.Generic.IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings);
    }
}
