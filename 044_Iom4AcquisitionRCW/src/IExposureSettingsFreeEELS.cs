/*
 * Declares a COM interface for free EELS exposure settings: a read-only frame exposure time range,
 * a read-only frame averaging limit, and one parameter block that can be read and set. Because the
 * interface is IUnknown-based, the runtime dispatches by vtable position in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Interface for the exposure settings of the free EELS mode.
    /// </summary>
    [ComImport]
    [Guid("1B84D305-C364-4CB5-856E-B2237A73735D")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsFreeEELS
    {
        [DispId(1610678272)]
        RangeDouble SupportedFrameExposureTimeRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The limit arrives as an unsigned 32-bit value, so it cannot be negative.
        /// </summary>
        [DispId(1610678273)]
        uint MaximumNumberOfFramesToAverage
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The whole parameter block is read or replaced in one call; the interface has no way to
        /// change a single field of it.
        /// </summary>
        [DispId(1610678274)]
        ExposureSettingsFreeEELS ExposureParameters
        {
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
            [DispId(1610678274)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
    }
}
