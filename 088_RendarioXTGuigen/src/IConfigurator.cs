/*
 * Defines the dual COM interface that drives the configurator. It is FDual and FDispatchable, so
 * every member can be called either through its vtable slot or through IDispatch by DispId. In a
 * ComImport interface, declaration order sets the native vtable slot, so reordering or inserting
 * members would send calls to the wrong native methods. A caller adds panes, configures each one
 * by position through the matching Set/Get pair, and can save or restore the whole setup as one
 * string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("6D68EE6B-ED90-4153-A0E4-8D2F413C80C7")]
	public interface IConfigurator
	{
		/// <summary>
		/// ExportConfig and ImportConfig both carry the configuration as a single BSTR.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string ExportConfig();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ImportConfig([MarshalAs(UnmanagedType.BStr), In] string Config);

		/// <summary>
		/// Databar is passed as a plain IDispatch object, so nothing on the managed side checks its
		/// type before the call.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReconfigureDatabarControl([MarshalAs(UnmanagedType.IDispatch), In] object Databar);

		/// <summary>
		/// C# cannot declare a named indexed property, so ForeColor appears as a SpecialName
		/// get_/set_ pair sharing DispId 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(8)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		uint get_ForeColor([In] enDatabarColorType Type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(8)]
		void set_ForeColor([In] enDatabarColorType Type, [In] [ComAliasName("stdole.OLE_COLOR")] uint Color);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		enDatabarPaneType GetPaneType([In] int Pos);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int AddItemPane();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int AddIconPane();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void AddLabelPane();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddMicronBarPane();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemovePane([In] int Pos);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveLabelPane();

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveMicronBarPane();

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAllPanes();

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MovePanes([In] int PosFrom, [In] int PosTo, [In] int PosTarget);

		/// <summary>
		/// Item pane settings; GetItemPaneConfig returns the same fields through its ref parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetItemPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string Item, [MarshalAs(UnmanagedType.BStr), In] string Label, [MarshalAs(UnmanagedType.BStr), In] string Unit, [In] double Scale, [In] double Offset, [In] enDatabarFormatType Format, [In] int Precision, [In] bool WithNext);

		/// <summary>
		/// Because these are ref rather than out parameters, the caller's variables must be
		/// initialized and their values are also sent in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void GetItemPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string Item, [MarshalAs(UnmanagedType.BStr)] ref string Label, [MarshalAs(UnmanagedType.BStr)] ref string Unit, ref double Scale, ref double Offset, ref enDatabarFormatType Format, ref int Precision, ref bool WithNext);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIconPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string File, [In] int Index);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIconPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string File, ref int Index);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int AddBitmapPane();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void SetBitmapPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string File);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void GetBitmapPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string File);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void SetPaneCommand([In] int Pos, [In] int command);

		/// <summary>
		/// PaneCount, PhysicalWidthItem and FontFace have no setter on this interface.
		/// </summary>
		int PaneCount { get; }

		string PhysicalWidthItem { get; }

		string FontFace { get; }
	}
}
