/*
 * Declares a COM interface for exposure settings driven by frame rate: a read-only supported
 * range, a frame rate that can be read and set, and a read-only estimated exposure time. Members
 * bind by vtable slot in declaration order, so that order must match the native interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Interface for the frame-rate based abstract exposure settings.
    /// </summary>
    [ComImport]
    [Guid("31F97D0E-77AD-4B22-8C18-70653C1AE8E1")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsFrameRateBased
    {
        [DispId(1610678272)]
        RangeDouble SupportedFrameRateRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
        }
        
        /// <summary>
        /// The getter and setter share one DispId, as parts of one COM property.
        /// </summary>
        [DispId(1610678273)]
        double FrameRate
        {
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so callers can read this value but cannot assign it through
        /// this interface.
        /// </summary>
        [DispId(1610678275)]
        double EstimatedExposureTime
        {
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
    }
}
