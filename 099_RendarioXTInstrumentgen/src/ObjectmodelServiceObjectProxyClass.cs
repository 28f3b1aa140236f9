namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    /// <summary>
    /// COM coclass wrapper; members are runtime-implemented calls into the registered object, so
    /// member order and marshalling attributes must match the type library or calls land in the
    /// wrong slot.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0DAA81A9-5956-48B8-9F6C-75727BFBDB91"), ClassInterface(ClassInterfaceType.None)]
    public class ObjectmodelServiceObjectProxyClass : IRendarioObjectmodelObject, ObjectmodelServiceObjectProxy, IObjectmodelServiceObjectProxy, IRendarioObjectmodelObject2
    {
        /// <summary>
        /// Returns the named object as a raw IUnknown; cast it to the expected interface, which
        /// triggers a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetObject([In, MarshalAs(UnmanagedType.BStr)] string strObjectName);
        /// <summary>
        /// Asks the service for the named object already queried for riid, avoiding a second
        /// QueryInterface on the caller's side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetObjectQI([In, MarshalAs(UnmanagedType.BStr)] string strObjectName, [In] ref Guid riid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RendarioCollection get_Objects();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Guid get_InterfaceUUID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_InterfaceName();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_Description();
        /// <summary>
        /// Connect must come before object lookups; the machine name is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Connect([In, MarshalAs(UnmanagedType.BStr)] string Machine);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect();
        /// <summary>
        /// Returns false instead of failing when the name is not found; ppObject should only be
        /// used when true comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool TryGetObject([In, MarshalAs(UnmanagedType.BStr)] string strObjectName, [MarshalAs(UnmanagedType.IUnknown)] out object ppObject);
        /// <summary>
        /// Explicit implementation so IRendarioObjectmodelObject2 callers reach the same native
        /// method as the public GetObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        extern object IRendarioObjectmodelObject2.GetObject([MarshalAs(UnmanagedType.BStr), In] string strObjectName);

        extern string IRendarioObjectmodelObject2.Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The custom marshaler wraps the COM enumerator so foreach works; it needs the
        /// CustomMarshalers assembly at the pinned version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Index-based access to child objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRendarioObjectmodelObject2 get_Item([In] int nIndex);
        extern string IRendarioObjectmodelObject.Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
