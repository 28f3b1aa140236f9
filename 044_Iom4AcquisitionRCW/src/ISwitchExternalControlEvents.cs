/*
 * Defines a sink interface with one notification carrying an ExternalControlState, plus a delegate
 * of the same signature for managed handlers. It uses the same enum that ISwitchExternalControl
 * exposes through its getter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("9FBE09EE-F626-4644-9A92-3B812587B8E4")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISwitchExternalControlEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExternalControlStateChanged([In] ExternalControlState newState);
    }

    [ComVisible(false)]
    public delegate void ISwitchExternalControlEvents_ExternalControlStateChangedEventHandler([In] ExternalControlState newState);
}
