/*
 * Defines a sink interface with one notification passing a SystemHeatingSupportState, the same
 * enum read from ISystemHeatingCycleSupport. A delegate of identical signature is provided for
 * managed handlers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("F169A2C0-A969-487D-965B-0F08D2F8E2C4")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemHeatingCycleSupportEvents
    {
        /// <summary>
        /// PreserveSig with a void return discards the HRESULT, so no exception is raised here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SystemHeatingSupportStateChanged([In] SystemHeatingSupportState heatingState);
    }

    [ComVisible(false)]
    public delegate void ISystemHeatingCycleSupportEvents_SystemHeatingSupportStateChangedEventHandler([In] SystemHeatingSupportState heatingState);
}
