/*
 * Pairs an element's proton number with a TransitionType, packed on 4-byte boundaries.
 */
using System;
using System.Runtime.InteropServices;

namespace Iom4AcquisitionRCW
{
[StructLayout(LayoutKind.Sequential, Pack = 4)]
[Guid("AB18635C-1026-4212-A516-36BA530683A1")]
public struct ElementLine
{
	[MarshalAs(UnmanagedType.I4)] public Int32 protonNumber;
	public TransitionType transition;
}
}
