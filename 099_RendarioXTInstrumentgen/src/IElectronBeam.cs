/*
 * Extends ICPBeam with calculations over HV, Spot and ApertureDiameter, validity checks for target
 * HV and wd, and UHR-mode limit lookups. Results come back as return values or through out
 * parameters.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("F28C4B6D-E137-45BD-BEE8-EB076F59A20C")]
    [ComImport()]
    [ComConversionLoss()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IElectronBeam : ICPBeam
    {
        
        /// <summary>
        /// This is a parameterised getter: the caller supplies all three inputs and receives a
        /// double.
        /// </summary>
        [DispId(0x00000018)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        double get_ExpectedBeamDiameter([In()] double HV, [In()] double Spot, [In()] double ApertureDiameter);
        
        /// <summary>
        /// The answer comes back in the out bool rather than as a return value, so callers must
        /// read ValidHV after the call.
        /// </summary>
        [DispId(0x00000029)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsValidTargetHV([In()] double HV, out bool ValidHV);
        
        [DispId(0x0000002a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsValidTargetWD([In()] double wd, out bool ValidWD);
        
        /// <summary>
        /// Both UHR limit methods fill the same MaxHV and MinWD pair, one keyed by HV and the other
        /// by wd.
        /// </summary>
        [DispId(0x0000002b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UHRModeHVLimits([In()] double HV, out double MaxHV, out double MinWD);
        
        [DispId(0x0000002c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UHRModeWDLimits([In()] double wd, out double MaxHV, out double MinWD);
        /// <summary>
        /// It is declared last although its DispId 0x17 is below the others. Dual vtable slots
        /// follow declaration order, so moving it would shift the binding.
        /// </summary>
        [DispId(0x00000017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        double get_ExpectedBeamCurrent([In()] double HV, [In()] double Spot, [In()] double ApertureDiameter);
    }
}
