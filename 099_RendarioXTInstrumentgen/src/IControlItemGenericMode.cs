/*
 * Dual COM interface (TypeLibType 0x1040) for requesting a target enGenericMode; an omitted
 * CallType passes enCallType's zero value.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType((short)0x1040), Guid("0F2111FA-C04D-4E3E-BAB6-D86209597D43")]
	public interface IControlItemGenericMode
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetTargetValue([In()] enGenericMode enState, [In()] enCallType CallType = default(enCallType));
	}
}
