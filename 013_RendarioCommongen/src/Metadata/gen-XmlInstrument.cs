namespace Rendario.Common.gen.Metadata
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// COM interop type: the GUID and DispIds must match the registered type library, or
    /// calls bind to the wrong member or fail.
    /// </summary>
    [ComImport, Guid("B6A1271A-F8E8-4016-BC1B-A4E2BD00F88D")]
    [DefaultMember("Item")]
    public interface IGasInjectionSystems : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator slot; the custom marshaler wraps the COM
        /// IEnumVARIANT so foreach works over the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Returns the newly created item for the caller to fill in, so the collection owns the
        /// entry.
        /// </summary>
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGasInjectionSystem Add();
    }

    [ComImport, Guid("3299147F-19BF-49AB-8B09-88CCCA7A7087")]
    [DefaultMember("Item")]
    public interface IGases : IEnumerable
    {
        /// <summary>
        /// Same DispId as the other collection's Add; DispIds only need to be unique within one
        /// interface.
        /// </summary>
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGas AddGas();
    }
}
