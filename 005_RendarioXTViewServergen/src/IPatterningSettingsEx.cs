/*
 * Dual interface for patterning settings that can update the patterning beam current for a
 * numbered list and can read or set which ion beam current type is used.
 */
namespace Rendario.XT.ViewServer.gen
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("4D89C413-3F47-4F09-AE60-5D2C003D8A45")]
	public interface IPatterningSettingsEx
	{
		/// <summary>
		/// listNr selects the list to update.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void UpdatePatterningBeamCurrent([In] int listNr);
		enUsedBeamCurrentType UsedIonBeamCurrentType { get; set; }
	}
}
