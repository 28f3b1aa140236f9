// The constructor of RetractableDevice, which no part holds: every subclass passes it the session and the object-model
// name of the device. The insert and retract flags and the state start unset; each read refreshes them from the device.
namespace Rendario.Applications.SAL.RetractableDevices
{
    using Rendario.Applications.SAL.Infrastructure;

    public partial class RetractableDevice
    {
        public RetractableDevice(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            canRetract = new ActualValueImpl<bool>();
            canInsert = new ActualValueImpl<bool>();
            deviceState = new ActualValueImpl<RetractableDeviceState>();
        }
    }
}
