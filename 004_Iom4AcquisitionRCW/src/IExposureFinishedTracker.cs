/*
 * Declares a COM interface with one method, WaitForExposureFinished, which takes no arguments. Any
 * failing HRESULT it returns surfaces as a managed exception.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1BCAD5D1-9D37-42CE-996A-2219EDB362F2"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureFinishedTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForExposureFinished();
    }
}
