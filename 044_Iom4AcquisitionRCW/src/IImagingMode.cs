/*
 * Declares a COM interface for devices with several imaging modes, each identified by an int.
 * Callers can ask whether a mode is supported, read or switch the current mode, and fetch the
 * supported and optimal dose ranges for a given mode. Member order sets the vtable slots the
 * runtime calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace Iom4AcquisitionRCW
{
    /// <summary>
    /// Interface for acquisition devices that support multiple imaging modes.
    /// </summary>
    [ComImport]
    [Guid("DFD682A7-7FBD-4194-81FB-ECADECF2F478")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImagingMode
    {
        /// <summary>
        /// IndexerName gives the indexer the metadata name SupportsImagingMode instead of Item.
        /// Indexing with a mode number returns whether that mode is supported.
        /// </summary>
        [DispId(1610678272)]
        [IndexerName("SupportsImagingMode")]
        bool this[[In] int ImagingMode]
        {
            [DispId(1610678272)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610678273)]
        int ImagingMode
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
        /// C# has no named properties that take parameters, so these indexed COM getters are
        /// declared as get_ methods marked SpecialName, with the imaging mode as their argument.
        /// </summary>
        [DispId(1610678272)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        RangeDouble get_SupportedDoseRange([In] int ImagingMode);
        
        [DispId(1610678273)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        RangeDouble get_OptimalDoseRange([In] int ImagingMode);
        
    }
}
