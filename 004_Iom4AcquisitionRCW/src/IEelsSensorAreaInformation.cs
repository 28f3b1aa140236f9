/*
 * Declares a COM interface that exposes a read-only array of EelsSensorAreaInformation structs. On
 * each get, the SAFEARRAY of VT_RECORD elements is converted into a managed array.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("297E1181-7236-418E-ACD4-5D5BC07E565C"), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEelsSensorAreaInformation
    {
        [DispId(0x60020000)]
        EelsSensorAreaInformation[] SensorAreas { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD)] get; }
    }
}
