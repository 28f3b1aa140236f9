/*
 * Exposes a double Progress getter and a parameterless WaitForCompleted. Both are vtable calls
 * bound in this order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("44AC9158-3FDF-4DC8-9AA1-73DBB3561606")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemHeatingCycleSupportTracker
    {
        [DispId(1610678272)]
        double Progress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Without PreserveSig, a failing HRESULT is thrown as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForCompleted();
    }
}
