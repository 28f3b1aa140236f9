/*
 * Declares a COM import class whose instances wrap a COM object identified by its GUID; callers
 * reach the object through the implemented interfaces, and events arrive through the listed source
 * interface.
 */
namespace IomOpticsRCW
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComSourceInterfaces("IomOpticsRCW.IExternalPrecessionEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("0d65ff91-8a1a-4f3a-9838-d19cacc24d3d"), ComImport]
    public class CoExternalPrecessionClass : IExternalPrecession, CoExternalPrecession, IExternalPrecessionEvents_Event
    {
        /// <summary>
        /// Has no managed body: the runtime forwards each call to the matching method of the
        /// wrapped COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Enable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disable();
    }
}
