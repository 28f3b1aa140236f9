// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.ImagingDevices
{
    /// <summary>Implemented by ImagingDevicesFunctionGroup.</summary>
    public interface IImagingDevices
    {
    }
}
