/*
 * Dual COM interface whose single method asks the native item to switch the pole tip to a given
 * enPoleTip state.
 */
using Rendario.XT.Common.gen;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("4F0B5525-4C37-49C7-AAE5-6497D9A76FCD")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IControlItemPoleTip
    {
        /// <summary>
        /// An omitted CallType is ctAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SetTargetValue([In] enPoleTip enState, [In] enCallType CallType = enCallType.ctAsync);
    }
}
