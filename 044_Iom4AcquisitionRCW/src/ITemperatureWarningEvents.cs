/*
 * Defines a sink interface with one parameterless notification, FrozenCoolingSystem, and a
 * delegate of the same signature. With PreserveSig and a void return, the call's HRESULT is
 * discarded.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("996DD6AA-6FD9-4A5F-99ED-054807B8C96E")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemperatureWarningEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FrozenCoolingSystem();
    }

    [ComVisible(false)]
    public delegate void ITemperatureWarningEvents_FrozenCoolingSystemEventHandler();
}
