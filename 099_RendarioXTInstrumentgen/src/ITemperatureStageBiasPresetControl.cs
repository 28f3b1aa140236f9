/*
 * Declares a COM interface that sets the temperature stage bias preset to a requested state.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;
    
    
    [Guid("7A022EF3-B109-417B-9831-B998D8C3732D")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ITemperatureStageBiasPresetControl
    {
        /// <summary>
        /// CallType is optional and takes the enCallType value 0 when a caller leaves it out.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetTargetValue([In()] enTemperatureStageBiasPreset State, [In()] enCallType CallType = 0);
    }
}
