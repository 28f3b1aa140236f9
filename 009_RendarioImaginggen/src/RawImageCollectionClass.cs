/*
 * Wraps a creatable COM collection of raw images so managed code can add images to it and
 * enumerate them. Each member is an extern call that the runtime forwards to the COM object whose
 * class ID is the Guid below, so the managed side keeps no state of its own.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
	[Guid("95DBED1D-02DE-4A2C-899E-2753385C1FA4")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RawImageCollectionClass : IRawImageCollection2, RawImageCollection
	{
		/// <summary>
		/// The result comes back as a VARIANT and surfaces as a plain object. This overload takes
		/// the newer IRawImage2 interface under dispatch ID 2.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Add([In][MarshalAs(UnmanagedType.Interface)] IRawImage2 pIRawImage);

		/// <summary>
		/// Dispatch ID -4 marks the standard new-enumerator member. The custom marshaler turns the
		/// COM enumerator into an IEnumerator so that foreach works over the collection.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object Add([In][MarshalAs(UnmanagedType.Interface)] IRawImage pIRawImage);

		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern IEnumerator IRawImageCollection.GetEnumerator();

		extern int IRawImageCollection.Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern IEnumerator IRawImageCollection._NewEnum
		{
			[param: In]
			[param: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
