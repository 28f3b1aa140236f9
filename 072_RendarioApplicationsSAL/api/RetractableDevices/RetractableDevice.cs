// The constructor of RetractableDevice, which no part holds: every subclass passes it the session and the object-model
// name of the device. The device type is fixed from the device's name under the retractable devices; the insert and
// retract flags and the state start unset, and each read refreshes them from the device.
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
            deviceType = DeviceTypeOf(objectName.Substring(objectName.LastIndexOf('.') + 1));
        }

        private static RetractableDeviceType DeviceTypeOf(string deviceName)
        {
            switch (deviceName)
            {
                case "Shutter":
                    return RetractableDeviceType.BeamShutter;
                case "CompustagePort":
                    return RetractableDeviceType.Compustage;
                case "BsdPort":
                    return RetractableDeviceType.BSE;
                case "SicdPort":
                    return RetractableDeviceType.SICD;
                case "Stem3Port":
                    return RetractableDeviceType.STEM3;
                case "CldPort":
                    return RetractableDeviceType.CLD;
                default:
                    return RetractableDeviceType.Unknown;
            }
        }
    }
}
