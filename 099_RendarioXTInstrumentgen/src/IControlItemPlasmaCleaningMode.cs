/*
 * Dual COM interface that sets and reads a plasma-cleaning mode as an enPlasmaCleaningMode.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("B1CB98F4-B865-4664-80BD-02122D018E95")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemPlasmaCleaningMode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enPlasmaCleaningMode enState, [In] enCallType CallType = enCallType.ctAsync);
        /// <summary>
        /// Declared after SetTargetValue, so its getter takes the next vtable slot; keep this
        /// order.
        /// </summary>
        enPlasmaCleaningMode Value { get; }
    }
}
