/*
 * Dual COM interface for automatic levels. It has one on/off switch and six read-only handles,
 * each a ControlItemFloat COM object: the upper and lower setpoints, the Cdf upper and lower
 * bounds, contrast and brightness. Each handle is fetched by its own DispId.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 4160 is 0x1040, the FDual and FDispatchable flags, so members are reachable by
    /// DispId and through the vtable. The vtable follows declaration order, so reordering members
    /// would misroute early-bound calls.
    /// </summary>
    [TypeLibType((short) 4160), Guid("9CF4409C-1B46-4E1F-AD7D-E44156357A22"), ComImport]
    public interface IAutoLevels
    {
        [DispId(1)]
        bool AutoLevelsEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
        /// <summary>
        /// There is only a getter, so this interface cannot replace the object. Callers get the
        /// server's object marshaled as an interface pointer and read or change the value through
        /// it.
        /// </summary>
        [DispId(2)]
        ControlItemFloat UpperSetpoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        ControlItemFloat LowerSetpoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        ControlItemFloat CdfUpperBound { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        ControlItemFloat CdfLowerBound { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        ControlItemFloat Contrast { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        ControlItemFloat Brightness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
