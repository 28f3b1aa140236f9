/*
 * Wraps a COM parameter that this class surfaces only through the IParameter calls GetAccess,
 * GetName and GetType, each forwarded to the native coclass named by the GUID.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("5E57ADB7-0B98-41F7-BA4B-FDDA3021B7E2"), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterEndpointSignalTypeEvents\0\0")]
    public class ParameterEndpointSignalTypeClass : IParameterEndpointSignalType, ParameterEndpointSignalType, IParameterEndpointSignalTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. Through an object reference, the System.Type version is called
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
    }
}
