/*
 * Dual COM interface that exposes four read-only IActions collections: focus, gain and offset, gun
 * tilt alignment and lens alignment. Each collection is fetched by its own DispId.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 0x1040 is the same dual and dispatchable flag pair written as 4160 in the other interfaces.
    /// </summary>
    [Guid("5C0062A0-1A81-4E38-A916-E0D357BB78DB"), ComImport, TypeLibType((short) 0x1040)]
    public interface IAutofunctions
    {
        /// <summary>
        /// Each call marshals back whatever interface pointer the server returns, and nothing on
        /// the managed side caches it.
        /// </summary>
        [DispId(1)]
        IActions AutoFocuses { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IActions AutoGainOffsets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IActions AutoGunTiltAlignments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IActions AutoLensAlignments { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
