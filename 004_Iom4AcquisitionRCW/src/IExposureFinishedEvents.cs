/*
 * Declares the COM event-sink interface with one callback, ExposureFinished. PreserveSig keeps the
 * native signature as declared, so no HRESULT is turned into an exception on this call.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D0B7F7D0-7E09-4B97-B1F3-C4786B0F02D0"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureFinishedEvents
    {
        [PreserveSig, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExposureFinished();
    }
}
