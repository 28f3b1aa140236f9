/*
 * Defines a sink interface with one notification, ReferenceInformationChanged, plus a matching
 * no-argument delegate type for managed handlers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("2688EF01-C728-489C-82E5-D426C86CB28C")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceInformationEvents
    {
        /// <summary>
        /// PreserveSig with a void return means the native HRESULT is discarded instead of being
        /// turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReferenceInformationChanged();
    }

    [ComVisible(false)]
    public delegate void IReferenceInformationEvents_ReferenceInformationChangedEventHandler();
}
