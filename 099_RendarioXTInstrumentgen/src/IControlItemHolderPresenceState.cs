/*
 * Dual COM interface for requesting an enTransferObjectPresence target and reading value, target
 * and controllability.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
	[ComImport, TypeLibType((short)0x1040), Guid("D5C39229-D4C0-488C-8D89-4FD5B97E00CC")]
	public interface IControlItemHolderPresenceState
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetTargetValue([In()] enTransferObjectPresence State, [In()] enCallType CallType = default(enCallType));
		/// <summary>
		/// These getters have no DispId and follow SetTargetValue in vtable order, so reordering
		/// members breaks binding.
		/// </summary>
		enTransferObjectPresence Value { get; }
		enTransferObjectPresence TargetValue { get; }
		bool IsControllable { get; }
	}
}
