// Stands in for ICDEM of the Rendario.XT.Instrument.gen type library, which no part holds: declaration only, written from its callers in the parts.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Imaging.gen;
using Rendario.Imaging.gen;

namespace Rendario.XT.Instrument.gen
{
    /// <summary>
    /// Exposes grid voltage, bias voltage and electronic gain through dispatch IDs 20 to 25, plus
    /// IsSelectable as a read-only flag. Each of the three settings has a matching method that
    /// returns its default.
    /// </summary>
    public interface ICDEM
    {
        /// <summary>
        /// The three live settings come back through out parameters as ControlItemFloat objects
        /// marshaled as COM interfaces, so the caller receives an object rather than a number.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void GridVoltage([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Grid);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        void BiasVoltage([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat Bias);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        void ElectronicGain([MarshalAsAttribute(UnmanagedType.Interface)] out Rendario.XT.Common.gen.ControlItemFloat ElectronicGain);

        /// <summary>
        /// The three Default methods instead return a plain double through an out parameter, with
        /// no control object attached.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        void DefaultGridVoltage(out double DefaultGridVoltage);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        void DefaultBiasVoltage(out double DefaultBiasVoltage);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        void DefaultElectronicGain(out double DefaultElectronicGain);
        bool IsSelectable { get; }
    }
}
