/*
 * Defines a sink interface carrying two bool notifications, each paired with a delegate of the
 * same shape, so managed handlers can be attached per notification.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
    [Guid("56A2FEAA-3E80-4F91-A12C-051458E7BCC2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShutterAssignmentOverrideEvents
    {
        /// <summary>
        /// PreserveSig means no exception is raised from the returned HRESULT. The bool argument
        /// uses COM's default VARIANT_BOOL mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ForceSoftwareShutterControlChanged([In] bool isActive);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IgnoreFluscreenStateChanged([In] bool isActive);
    }

    /// <summary>
    /// The signature must match the interface method exactly, so any change to one must be made in
    /// the other.
    /// </summary>
    [ComVisible(false)]
    public delegate void IShutterAssignmentOverrideEvents_ForceSoftwareShutterControlChangedEventHandler([In] bool isActive);

    [ComVisible(false)]
    public delegate void IShutterAssignmentOverrideEvents_IgnoreFluscreenStateChangedEventHandler([In] bool isActive);
}
