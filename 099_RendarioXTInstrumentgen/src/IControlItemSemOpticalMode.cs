/*
 * Dual COM interface with one call that requests a new enSemOpticalMode target state from the
 * native item.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("2485014D-CE1A-48C8-8B89-2DE3C436A17B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemSemOpticalMode
    {
        /// <summary>
        /// Leaving out CallType means ctAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enSemOpticalMode enState, [In] enCallType CallType = enCallType.ctAsync);
    }
}
