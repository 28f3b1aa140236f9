/*
 * Vtable COM interface with a single read-only Value property that returns a Position. Because it
 * is IUnknown-based, calls go through the vtable rather than the DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("4865E0FD-424E-4FC7-837F-E32CB2F1A5B7")]
    [TypeLibType(256)]
    [InterfaceType(1)]
    public interface IParameterPosition
    {
        [DispId(1610678272)]
        Position Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
