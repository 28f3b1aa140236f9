/*
 * Declares the managed face of a COM class whose members have no managed body. The runtime
 * forwards each extern call to the COM object, matched by its DispId. The class implements
 * IConfigurator, Configurator and IConfiguratorEvents_Event, so one reference can both edit the
 * pane configuration and subscribe to the change event named in ComSourceInterfaces. Strings cross
 * as BSTRs and colors as OLE_COLOR unsigned integers. Panes are chosen by an integer position, and
 * the Get*PaneConfig calls write their results into ref variables the caller supplies rather than
 * returning them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	/// <summary>
	/// Because the class is ComImport with this Guid, new ConfiguratorClass() creates the COM
	/// object instead of running a managed constructor.
	/// </summary>
	[ComImport]
	[Guid("2DE6D67D-9194-4AAE-8FEE-101C4EE0327E")]
	[ComSourceInterfaces("Rendario.XT.Gui.gen.IConfiguratorEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ConfiguratorClass : IConfigurator, Configurator, IConfiguratorEvents_Event
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ExportConfig();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ImportConfig([MarshalAs(UnmanagedType.BStr), In] string Config);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReconfigureDatabarControl([MarshalAs(UnmanagedType.IDispatch), In] object Databar);

		/// <summary>
		/// The getter and setter share DispId 8 because together they form one COM property indexed
		/// by enDatabarColorType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(8)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		public virtual extern uint get_ForeColor([In] enDatabarColorType Type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(8)]
		public virtual extern void set_ForeColor([In] enDatabarColorType Type, [In] [ComAliasName("stdole.OLE_COLOR")] uint Color);

		/// <summary>
		/// Reports which kind of pane sits at position Pos.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern enDatabarPaneType GetPaneType([In] int Pos);

		/// <summary>
		/// AddItemPane, AddIconPane and AddBitmapPane return an int, while AddLabelPane and
		/// AddMicronBarPane return nothing.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddItemPane();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddIconPane();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddLabelPane();

		/// <summary>
		/// Label and micron-bar panes are added and removed without a position argument, unlike
		/// RemovePane.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddMicronBarPane();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemovePane([In] int Pos);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveLabelPane();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void RemoveMicronBarPane();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public virtual extern void RemoveAllPanes();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void MovePanes([In] int PosFrom, [In] int PosTo, [In] int PosTarget);

		/// <summary>
		/// All nine values go in by value; under default COM marshaling the bool WithNext crosses
		/// as a VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SetItemPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string Item, [MarshalAs(UnmanagedType.BStr), In] string Label, [MarshalAs(UnmanagedType.BStr), In] string Unit, [In] double Scale, [In] double Offset, [In] enDatabarFormatType Format, [In] int Precision, [In] bool WithNext);

		/// <summary>
		/// The ref parameters are in/out, so each must hold a value before the call, and the BSTRs
		/// that come back arrive as new managed strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void GetItemPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string Item, [MarshalAs(UnmanagedType.BStr)] ref string Label, [MarshalAs(UnmanagedType.BStr)] ref string Unit, ref double Scale, ref double Offset, ref enDatabarFormatType Format, ref int Precision, ref bool WithNext);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void SetIconPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string File, [In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void GetIconPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string File, ref int Index);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddBitmapPane();

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetBitmapPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr), In] string File);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetBitmapPaneConfig([In] int Pos, [MarshalAs(UnmanagedType.BStr)] ref string File);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPaneCommand([In] int Pos, [In] int command);
		/// <summary>
		/// These three properties have only getters, and MethodCodeType.Runtime leaves their
		/// implementation to the runtime's COM forwarding.
		/// </summary>
		public virtual extern int PaneCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern string PhysicalWidthItem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern string FontFace { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}
}
