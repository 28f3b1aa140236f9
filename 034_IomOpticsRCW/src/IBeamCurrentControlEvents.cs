/*
 * Outgoing event interface for beam-current control. One callback passes an availability flag and
 * the other passes the beam current that was set. Each method has a delegate in this namespace
 * with the same parameter list, for .NET subscribers.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation), Guid("687E72EC-E0E3-4EF4-9F13-F35537854EDB")]
    public interface IBeamCurrentControlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AvailableChanged([In] bool val);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetBeamCurrentSettled([In] double beamCurrentSet);
    }
}
