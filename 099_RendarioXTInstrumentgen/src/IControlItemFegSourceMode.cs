/*
 * Dual COM interface (TypeLibType 0x1040) for requesting a target enFegSourceMode; an omitted
 * CallType passes enCallType's zero value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType((short)0x1040), Guid("1967B165-9B33-4445-A829-3C8AC94B7D44")]
	public interface IControlItemFegSourceMode
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetTargetValue([In()] enFegSourceMode enState, [In()] enCallType CallType = default(enCallType));
	}
}
