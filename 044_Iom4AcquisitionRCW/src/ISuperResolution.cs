/*
 * Lists the allowed factors as a SAFEARRAY of ints and exposes the active factor as a read-write
 * int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("910AD0B9-4BA4-4A99-AD6C-3EEAA7076F52")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISuperResolution
    {
        [DispId(1610678272)]
        int[] SupportedSuperResolutionFactors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)]
            get;
        }

        [DispId(1610678273)]
        int SuperResolutionFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] marks the value as input only. A failing HRESULT from the setter, for
            // example one the COM object returns for a rejected value, becomes a COMException.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
