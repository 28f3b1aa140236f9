/*
 * Dual COM interface (TypeLibType 0x1040) for requesting a target enFegStateMachineState; callers
 * omitting CallType pass enCallType's zero value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType((short)0x1040), Guid("577FDFC2-F387-4E89-B92F-90B084AD5612")]
	public interface IControlItemFegStateMachine
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetTargetValue([In()] enFegStateMachineState enState, [In()] enCallType CallType = default(enCallType));
	}
}
