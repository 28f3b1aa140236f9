/*
 * Dual COM interface over named string values: ItemCount and the indexed get_ItemName read names
 * by integer index, while get_Value and set_Value read and write a value by name. SuppressEvents
 * and RestoreEvents take no arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("B3D959BB-ED51-491A-92E8-9DBA4811AE0E")]
	[ComImport]
	public interface IUserMemento
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		string get_ItemName([In] int Index);

		int ItemCount { get; }

		string get_Value([In] string Name);

		void set_Value([In] string Name, [In] string Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void SuppressEvents();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RestoreEvents();
	}
}
