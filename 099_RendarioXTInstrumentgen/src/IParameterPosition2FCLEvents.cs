/*
 * Dispatch event interface with a value-changed event at DispId 1 and an accessibility-changed
 * event at DispId 10. Each event passes an event ID and a data integer as plain ints.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [InterfaceType(2)]
    [Guid("73CF0D84-5128-43A8-AD31-EF9092E58474")]
    [TypeLibType(4096)]
    public interface IParameterPosition2FCLEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged(int nEventID, int nData);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAccessibleChanged(int nEventID, int nData);
    }
}
