/*
 * Managed face of the creatable memento COM class: every member is extern and forwarded by the
 * runtime to the COM object. The class implements IUserMemento, UserMemento and
 * IUserMementoEvents_Event, so a single reference both reads and writes named values and
 * subscribes to change notifications from IUserMementoEvents. Because it is ComImport with this
 * Guid, new UserMementoClass() creates the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Gui.gen
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Rendario.XT.Gui.gen.IUserMementoEvents\0\0")]
	[Guid("DC0BA20B-C872-4A24-88DE-7755C3A77370")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class UserMementoClass : IUserMemento, UserMemento, IUserMementoEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		[DispId(3)]
		public virtual extern string get_ItemName([In] int Index);
		public virtual extern int ItemCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		/// <summary>
		/// Value is an indexed property keyed by Name, split into get_Value and set_Value methods
		/// because C# cannot declare it directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern string get_Value([In] string Name);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void set_Value([In] string Name, [In] string Value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void SuppressEvents();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void RestoreEvents();
	}
}
