/*
 * Coclass for a detector that implements ICDEM and also the shared IDetector and detector-event
 * interfaces. Adjustable voltages and gain are returned as live ControlItemFloat COM objects
 * through out parameters marshalled as interfaces. The matching defaults come back as plain
 * doubles. The caller reads or changes a setting through the returned object, and the defaults
 * serve as a reference to compare against or restore. Dispatch IDs 20 to 25 bind these methods to
 * the native dispatch table.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen {
    [ComImportAttribute()]
    [GuidAttribute("E7C4CACF-05CC-49D7-A6BE-5F37A516C046")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IDetectorEvents\0\0")]
    public partial class CDEMClass : ICDEM, CDEM, IDetectorEvents_Event, IDetector {
        
        /// <summary>
        /// Returns nothing directly: the control object arrives in the out parameter, marshalled as
        /// an interface pointer rather than a copied value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        public virtual extern void GridVoltage([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Grid);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        public virtual extern void BiasVoltage([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Bias);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern void ElectronicGain([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat ElectronicGain);
        
        /// <summary>
        /// Gives the default as a double out value instead of a control object, so the result is a
        /// snapshot that later changes will not update.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern void DefaultGridVoltage(out double DefaultGridVoltage);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        public virtual extern void DefaultBiasVoltage(out double DefaultBiasVoltage);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern void DefaultElectronicGain(out double DefaultElectronicGain);
        /// <summary>
        /// Gain, Offset, IsSelectable and Type are getter-only properties whose calls the runtime
        /// routes to the native object, as it does for the methods.
        /// </summary>
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Gain { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern Rendario.XT.Common.gen.ControlItemFloat Offset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern bool IsSelectable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern enDetectorType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }
}
