/*
 * Vtable COM interface with a single call that runs normalization for the given enNormalizationID
 * value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [TypeLibType(256)]
    [Guid("CA3B5E9B-7FD5-4C74-8E74-80CA18C12999")]
    [InterfaceType(1)]
    public interface INormalization
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Normalize([In] enNormalizationID Type);
    }
}
