/*
 * Dispatch event interface whose single event, at DispId 1, passes the new
 * enParameterRCSScanMethod value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    [Guid("6D9110C1-7588-4793-8DDB-A7496C273EA3")]
    public interface IParameterRCSScanMethodEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged([In] enParameterRCSScanMethod newValue);
    }
}
