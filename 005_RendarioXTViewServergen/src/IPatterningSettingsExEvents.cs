/*
 * Dispinterface for patterning-settings events whose names and arguments mirror
 * IPatterningSettingsEx: a change of the used ion beam current type and a beam current update for
 * a numbered list. Each event is matched by DispId.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("D93421FF-AC43-4449-8157-047871659C00"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPatterningSettingsExEvents
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void OnUsedIonBeamCurrentTypeChanged([In] enUsedBeamCurrentType usedBeamCurrent);

		/// <summary>
		/// Carries the same listNr argument that UpdatePatterningBeamCurrent takes.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void OnUpdatePatterningBeamCurrent([In] int listNr);
	}
}
