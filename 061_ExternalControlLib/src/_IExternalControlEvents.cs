/*
 * Declares the dispatch-based callback interface through which a COM component reports acquisition
 * progress, stops and errors, each tagged with an AcquisitionType.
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

    [ComImport, Guid("DBA32704-744B-4E05-AEF4-923B91720741"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("UpdateProgress")]
    public interface _IExternalControlEvents
    {
        /// <summary>
        /// DispId 0 is the default dispatch member, which matches the DefaultMember attribute;
        /// PreserveSig keeps the signature as declared, with no HRESULT turned into an exception.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateProgress([In] AcquisitionType AcquisitionType, [In] double progressFraction);
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AcquisitionStopped([In] AcquisitionType AcquisitionType);
        /// <summary>
        /// The description arrives as a COM BSTR and is marshaled to a managed string.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AcquisitionError([In] AcquisitionType AcquisitionType, [In, MarshalAs(UnmanagedType.BStr)] string description);
    }
}
