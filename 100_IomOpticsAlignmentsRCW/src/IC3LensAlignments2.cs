/*
 * Declares read-write C3 lens doubles, namely parallel and probe image distances, a scale and a
 * parallel offset, plus two per-mode lookups keyed by enObjectiveMode and enProbeMode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IomOpticsAlignmentsRCW
{
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("F977CA07-E21C-4DED-98F7-2FFA4CCB2607")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IC3LensAlignments2
	{
		[DispId(1610678272)]
		double ImageDistanceParallel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610678274)]
		double ImageDistanceProbe
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610678276)]
		double Scale
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610678278)]
		double ImageDistanceParallelOffset
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// IndexerName gives this getter-only indexer the name ImageDistanceParallelForMode; in C#
		/// it is still read as obj[objMode, probMode].
		/// </summary>
		[IndexerName("ImageDistanceParallelForMode")]
		[DispId(1610678280)]
		double this[[In][ComAliasName("IomOpticsAlignmentsRCW.enObjectiveMode")] enObjectiveMode objMode, [In][ComAliasName("IomOpticsAlignmentsRCW.enProbeMode")] enProbeMode probMode]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This is a plain method because a second indexer with the same two parameter types would
		/// clash with the one above; SpecialName marks it as a property accessor, and callers
		/// invoke get_ImageDistanceProbeForMode by name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_ImageDistanceProbeForMode([In][ComAliasName("IomOpticsAlignmentsRCW.enObjectiveMode")] enObjectiveMode objMode, [In][ComAliasName("IomOpticsAlignmentsRCW.enProbeMode")] enProbeMode probMode);
	}
}
