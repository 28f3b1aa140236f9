/*
 * Extends IDetector with scintillator and grid voltage controls. Each is returned through an out
 * parameter as a ControlItemFloat interface pointer, and dual binding puts their slots after those
 * of IDetector in this order.
 */
namespace Rendario.XT.Instrument.gen
{
    using Rendario.XT.Common.gen;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("1E9BF165-953E-4EEF-A88A-C0412BC9141D")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IETD : IDetector
    {
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScintillatorVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Scintillator);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GridVoltage([MarshalAs(UnmanagedType.Interface)] out ControlItemFloat Grid);
    }
}
