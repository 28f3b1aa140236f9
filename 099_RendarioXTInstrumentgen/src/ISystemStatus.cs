/*
 * Declares a COM interface whose only member is its enumerator, so system status is read by
 * iterating it. The custom marshaler adapts the COM enumerator to IEnumerator.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("E39A5E84-8444-4EE6-92B6-229008E02CE7")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface ISystemStatus : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
    }
}
