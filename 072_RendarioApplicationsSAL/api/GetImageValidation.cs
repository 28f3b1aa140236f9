// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use:
// which image a get waits for. eNone is None under the name the instrument conversion uses.
namespace Rendario.Applications.SAL
{
    public enum GetImageValidation
    {
        None,
        Frame,
        Acquisition,
        AnyValidImage,
        Validation_Instance_Based_On_Image_Start_Signal,
        WaitForNewEndDirectionalEnergyImage,
        eAlignmentResultValidation,
        eAutoContrastBrightnessResultValidation,
        eNone = None
    }
}
