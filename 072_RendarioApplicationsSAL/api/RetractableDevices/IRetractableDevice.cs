// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
using System;
using Rendario.Applications.SAL.Infrastructure;
using RendarioRetractableDevice = Rendario.XT.Instrument.gen.IRetractableDevice;
using RendarioRetractableDeviceState = Rendario.XT.Instrument.gen.RetractableDeviceState;
using RendarioRetractableDetector = Rendario.XT.Instrument.gen.IRetractableDetector;

namespace Rendario.Applications.SAL.RetractableDevices
{
    /// <summary>Implemented by RetractableDevice.</summary>
    public interface IRetractableDevice
    {
        RetractableDeviceType DeviceType { get; }
        IActualValue<RetractableDeviceState> State { get; }
        IActualValue<bool> CanInsert { get; }
        IActualValue<bool> CanRetract { get; }
        void Insert();
        void Retract();
    }
}
