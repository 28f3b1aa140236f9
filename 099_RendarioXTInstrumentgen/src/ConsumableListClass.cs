/*
 * Wraps a COM list of records. Add takes a path and a record type and returns an int, and
 * SetState, GetState and Remove each pick an entry by an int Cookie. The class implements
 * IEnumerable, so foreach walks the entries through the COM enumerator, and events arrive through
 * the interface named in ComSourceInterfaces. Every member forwards through InternalCall and the
 * class has no fields, so the entries are held by the COM object, not in managed memory.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("3149FC24-E7E4-48AA-A37C-76674E3DD78A")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IConsumableListEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
	public class ConsumableListClass : global::Rendario.XT.Instrument.gen.IConsumableList, global::Rendario.XT.Instrument.gen.ConsumableList, global::Rendario.XT.Instrument.gen.IConsumableListEvents_Event, global::System.Collections.IEnumerable 
	{ 
		/// <summary>
		/// Dispatch id -4 is the standard COM new-enumerator id. EnumeratorToEnumVariantMarshaler
		/// turns the returned IEnumVARIANT into an IEnumerator, and that is what lets foreach work
		/// on this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
			"mMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.InteropServices.DispIdAttribute(-4)]
		public virtual extern   global::System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Dispatch ids 1610743811 to 1610743814 run consecutively over Add, SetState, GetState and
		/// Remove. Late-bound calls depend on them, so they must keep matching the COM object's
		/// ids.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		public virtual extern   int Add([In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [In] global::Rendario.XT.Instrument.gen.enConsumableType TypeOfRecord);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		public virtual extern   void SetState([In] int Cookie, [In] global::Rendario.XT.Instrument.gen.enConsumableState State, [In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
		
		/// <summary>
		/// GetState returns all of its results through three out parameters. The two strings arrive
		/// as BSTRs that the marshaller converts to managed strings.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		public virtual extern   void GetState([In] int Cookie, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Path, out  global::Rendario.XT.Instrument.gen.enConsumableState enState, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Description);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
		public virtual extern   void Remove([In] int Cookie);
		}
}
