// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by ImageAcquisitionBitmap.</summary>
    public interface IBitmapAcquisition
    {
        System.Collections.Generic.IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings);
    }
}
