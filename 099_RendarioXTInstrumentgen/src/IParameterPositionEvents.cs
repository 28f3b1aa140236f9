/*
 * Dispatch event interface with two events. OnValueChanged at DispId 1 carries no data, so a
 * handler has to read the new position elsewhere. OnAccessibleChanged at DispId 10 passes an
 * enAccessType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("7051A98D-6EA2-4702-9ECF-EB2BEE513C02")]
    [TypeLibType(4096)]
    [InterfaceType(2)]
    public interface IParameterPositionEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValueChanged();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAccessibleChanged([In] enAccessType AccessType);
    }
}
