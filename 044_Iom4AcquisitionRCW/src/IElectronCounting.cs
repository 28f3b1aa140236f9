/*
 * Declares a COM interface, identified by its GUID, for a device's electron counting: two
 * read-only conversion ranges and a switch that can be read and set. The interface is
 * IUnknown-based, so the runtime calls each member through its vtable slot in declaration order.
 * Reordering or inserting members would call the wrong native method.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Interface for acquisition devices that support electron counting mode.
    /// </summary>
    [ComImport]
    [Guid("AFB26E66-05BE-41A4-9F32-D75DE75E4AA2")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElectronCounting
    {
        [DispId(1610678272)]
        RangeDouble SupportedConversionRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
        }
        
        [DispId(1610678273)]
        RangeDouble OptimalConversionRange
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
        }
        
        /// <summary>
        /// In COM interop a bool is marshaled as VARIANT_BOOL by default.
        /// </summary>
        [DispId(1610678274)]
        bool ElectronCounting
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            // The In attribute marshals the new value to the object only; nothing is copied back.
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
    }
}
