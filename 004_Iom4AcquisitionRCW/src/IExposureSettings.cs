/*
 * Declares a COM interface for exposure settings keyed by interface identifier. The indexer
 * reports whether a Guid is supported, and CreateExposureSettings builds an object for a Guid.
 * ExposureSettings returns a settings object, and both results arrive as bare IUnknown objects
 * that must be cast before use.
 */
namespace Iom4AcquisitionRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FF256A82-349B-4F63-A37F-B40F0F3F0817"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IExposureSettings
    {
        [IndexerName("SupportsExposureSetting")]
        [DispId(0x60020000)]
        bool this[[In] in Guid iid] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateExposureSettings([In] ref Guid iid);
        [DispId(0x60020002)]
        object ExposureSettings { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
    }
}
