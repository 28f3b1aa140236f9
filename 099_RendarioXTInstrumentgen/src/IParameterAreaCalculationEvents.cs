/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enParameterAreaCalculation value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [Guid("BECEF4F0-6DCB-476F-B52B-993E7795B788")]
    [InterfaceType(2)]
    public interface IParameterAreaCalculationEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterAreaCalculation newValue);
    }
}
