/*
 * Declares a COM interface with one call, which selects a sample holder by name. The name is
 * passed as a BSTR, and the selection takes place on the COM side.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("EC04D517-E82E-4047-B414-CDAAF3AE2F29")]
    [InterfaceType(((short)(1)))]
    [TypeLibType(((short)(256)))]
    [ComImport()]
    public interface IStemSampleHolderSelector
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHolder([In()] [MarshalAs(UnmanagedType.BStr)] string holderName);
    }
}
