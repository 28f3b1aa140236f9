/*
 * Vtable COM interface with Connect, which takes a machine name marshaled as a BSTR, and a
 * parameterless Disconnect.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("9ACB5961-CA6B-4649-9171-19EB5A26DE31")]
    [InterfaceType(1)]
    [TypeLibType(256)]
    public interface IObjectmodelServiceObjectProxy
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Connect([In] [MarshalAs(UnmanagedType.BStr)] string Machine);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Disconnect();
    }
}
