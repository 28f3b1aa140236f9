/*
 * Dual COM interface whose one call asks the native control item to take a new enPla1InsertType
 * target state.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("E183CF44-AA31-46E3-BF45-E2670134898E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemInstalledPLAMode
    {
        /// <summary>
        /// An omitted CallType becomes ctAsync at each call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enPla1InsertType State, [In] enCallType CallType = enCallType.ctAsync);
    }
}
