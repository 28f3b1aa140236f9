/*
 * Dual COM interface to write a target scan mode and read the current enScanMode.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("99DFFB8D-40E8-4E08-90B3-ECCB21A96280")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemScanMode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enScanMode enState, [In] enCallType CallType = enCallType.ctAsync);
        /// <summary>
        /// Comes after SetTargetValue in the vtable, so member order is binding.
        /// </summary>
        enScanMode Value { get; }
    }
}
