/*
 * Declares a COM interface for exposure settings driven by time: a read-only supported range, an
 * exposure time that can be read and set, and a read-only estimated frame rate. Members are called
 * by vtable slot in declaration order, so they must stay in the order of the native interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Interface for the time-based abstract exposure settings.
    /// </summary>
    [ComImport]
    [Guid("61FED446-4D0E-4191-9456-5EC7C7B45DFD")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExposureSettingsTimeBased
    {
        [DispId(1610678272)]
        RangeDouble SupportedExposureTimeRange
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            
        }
        
        [DispId(1610678273)]
        double ExposureTime
        {
            // Getter and setter together form one COM property under a shared DispId.
            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;

            [DispId(1610678273)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so this value can be read but not written through this
        /// interface.
        /// </summary>
        [DispId(1610678275)]
        double EstimatedFrameRate
        {
            [DispId(1610678275)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
    }
}
