/*
 * Repeats ISynchronizedAcquisition's getter and adds RecordingTracker, but does not derive from
 * it. A COM object may support one interface without the other, so each needs its own cast.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("FCCDE5C1-1FC5-4DE0-8533-550C6E9C0CC6")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISynchronizedAcquisitionWithRecording
    {
        [DispId(1610678272)]
        double MinimumCycleTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as an untyped IUnknown, which callers cast to the tracker interface they need.
        /// </summary>
        [DispId(1610678273)]
        object RecordingTracker
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
