/*
 * Wraps a COM collection of data sources that can be looked up or removed by name, counted, and
 * walked with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	[Guid("F39FDE50-D827-436B-9D08-48C7C07C6204"), ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class DatasourcesClass : IDataSources, Datasources, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
		/// <summary>
		/// Count is a method call on the COM object, not a property.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int Count();
		/// <summary>
		/// DispId -4 is the standard COM new-enumerator slot; the custom marshaler turns the
		/// returned IEnumVARIANT into an IEnumerator so foreach works.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		public virtual extern IDataSource this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] { [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}
}
