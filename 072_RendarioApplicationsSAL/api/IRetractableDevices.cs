// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>Implemented by RetractableDevicesFunctionGroup.</summary>
    public interface IRetractableDevices
    {
        IRetractableDeviceManager RetractableDeviceManager { get; }
    }
}
