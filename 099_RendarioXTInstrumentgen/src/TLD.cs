/*
 * Declares two COM interfaces for a detector. ITLD extends IDetector with the scintillator,
 * suction tube and mirror voltages. ITLD3 extends ITLD and adds the stage bias voltage. Each
 * adjustable voltage comes back as a ControlItemFloat object through an out parameter. Each
 * default value comes back as a plain double, so the current control and its default are fetched
 * by separate calls.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;
    
    
    [Guid("C95E9F38-584D-4FE7-8FC9-F3E12885B4BF")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ITLD : IDetector
    {
        /// <summary>
        /// The voltage itself is not returned. The out parameter receives a ControlItemFloat
        /// marshaled as a COM interface, and the value is handled through that object.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ScintillatorVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Scintillator);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuctionTubeVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat SuctionTube);
        
        /// <summary>
        /// Returns only a number, with no control object, unlike SuctionTubeVoltage.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DefaultSuctionTubeVoltage(out double DefaultSuctionTube);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MirrorVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Mirror);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DefaultMirrorVoltage(out double DefaultMirror);
        bool IsSelectable { get; }
    }
    
    [Guid("70052B18-203A-4ED9-9E2B-25D723F8BF04")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ITLD3 : ITLD
    {
        /// <summary>
        /// ITLD3 redeclares each inherited ITLD method with new and the same DispIds 20 to 24. A
        /// COM interop interface lays out its members only from its own declarations. Removing or
        /// reordering these would shift the slots that StageBiasVoltage and DefaultStageBiasVoltage
        /// occupy.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void ScintillatorVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Scintillator);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void SuctionTubeVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat SuctionTube);
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void DefaultSuctionTubeVoltage(out double DefaultSuctionTube);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void MirrorVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Mirror);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void DefaultMirrorVoltage(out double DefaultMirror);
        
        /// <summary>
        /// Added in ITLD3 with DispIds 30 and 31. As with the other voltages, the adjustable value
        /// comes as a ControlItemFloat and the default as a double.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StageBiasVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat StageBias);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DefaultStageBiasVoltage(out double DefaultStageBias);
    }
}
