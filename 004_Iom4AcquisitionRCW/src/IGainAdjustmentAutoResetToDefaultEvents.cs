/*
 * Declares the COM event-sink interface with a single callback, gainAutoResetToDefault, which
 * takes no arguments. PreserveSig keeps the native signature unchanged instead of mapping HRESULTs
 * to exceptions.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BC32EA97-F9AB-40C1-9861-8239C02194B3"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGainAdjustmentAutoResetToDefaultEvents
    {
        [PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void gainAutoResetToDefault();
    }
}
