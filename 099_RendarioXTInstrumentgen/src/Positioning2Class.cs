/*
 * Wraps a COM positioning object that takes named commands. Command passes and returns byte
 * arrays, Command2 passes and returns strings, and GetState and GetBinaryMessage return byte
 * arrays.
 */
#pragma warning disable 1591

namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("3D90C7CB-51EB-4A91-ABF3-731D5348FF23")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IPositioning2Events\0\0")]
    public class Positioning2Class : IPositioning2, Positioning2, IPositioning2Events_Event
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743808)]
        public virtual extern byte[] GetState();

        /// <summary>
        /// bsName is marshaled as a BSTR; the byte arrays use default COM array marshaling, which
        /// is a SAFEARRAY.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743809)]
        public virtual extern byte[] Command([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bsName, [InAttribute()] byte[] inSA);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743810)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string Command2([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string bsName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string input);

        /// <summary>
        /// Index selects the message; its valid range is decided by the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610743811)]
        public virtual extern byte[] GetBinaryMessage([InAttribute()] int Index);
    }
}
