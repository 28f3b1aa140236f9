/*
 * Dual COM interface (TypeLibType 0x1040: dispatchable plus dual) for requesting a target
 * enFegForcedStartType value; omitting CallType sends enCallType's zero value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType((short)0x1040), Guid("A7C081F8-E4EA-4746-AC30-4DE4E82F8F31")]
	public interface IControlItemFegForcedStartType
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetTargetValue([In()] enFegForcedStartType enState, [In()] enCallType CallType = default(enCallType));
	}
}
