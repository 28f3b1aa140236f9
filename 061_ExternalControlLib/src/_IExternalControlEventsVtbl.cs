/*
 * Declares a vtable-bound twin of the dispatch event interface, with the same three methods, which
 * a COM source can call directly through IUnknown instead of IDispatch.
 */
namespace ExternalControlLib
{
    using System;
    using System.Reflection;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// With no DispIds, calls bind by slot position, so the methods must keep this declaration
    /// order; FHidden keeps the interface out of type browsers.
    /// </summary>
    [ComImport, Guid("45FE32AB-AE31-4EED-9FCB-52645D27DF53"), DefaultMember("UpdateProgress"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IExternalControlEventsVtbl
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateProgress([In] AcquisitionType AcquisitionType, [In] double progressFraction);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AcquisitionStopped([In] AcquisitionType AcquisitionType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AcquisitionError([In] AcquisitionType AcquisitionType, [In, MarshalAs(UnmanagedType.BStr)] string description);
    }
}
