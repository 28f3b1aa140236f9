// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by RetractableDeviceManager.</summary>
    public interface IRetractableDeviceManager
    {
        System.Collections.Generic.IList<RetractableDevices.IRetractableDevice> DeviceList { get; }
        bool Contains(RetractableDeviceType type);
        RetractableDevices.IRetractableDevice this[RetractableDeviceType type] { get; }
    }
}
