/*
 * Wraps a second COM coclass with the same IConsumableList members as ConsumableListClass. Add
 * takes a path and a record type and returns an int, and SetState, GetState and Remove each take
 * an int Cookie. Its attributes name no event source interface, so this class raises no COM events
 * to .NET. It implements IEnumerable, so foreach walks the entries through the COM enumerator, and
 * every member forwards through InternalCall to the COM object.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("00FF0794-D8A9-417C-BABD-2280FD4DCE85")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	public class ConsumableListEntryClass : global::Rendario.XT.Instrument.gen.IConsumableList, global::Rendario.XT.Instrument.gen.ConsumableListEntry, global::System.Collections.IEnumerable 
	{ 
		/// <summary>
		/// Dispatch id -4 marks the COM new-enumerator member, and the custom marshaller wraps the
		/// returned IEnumVARIANT as an IEnumerator for foreach.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
			"mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		public virtual extern   global::System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Add and the three Cookie-based methods use the same dispatch ids as in
		/// ConsumableListClass, so late-bound callers name these members by the same numbers on
		/// both classes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		public virtual extern   int Add([In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [In] global::Rendario.XT.Instrument.gen.enConsumableType TypeOfRecord);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		public virtual extern   void SetState([In] int Cookie, [In] global::Rendario.XT.Instrument.gen.enConsumableState State, [In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
		
		/// <summary>
		/// Path, enState and Description are all outputs filled from the COM object; the strings
		/// are converted from BSTRs.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		public virtual extern   void GetState([In] int Cookie, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Path, out  global::Rendario.XT.Instrument.gen.enConsumableState enState, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Description);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
		public virtual extern   void Remove([In] int Cookie);
		}
}
