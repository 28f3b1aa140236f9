/*
 * Wraps a COM parameter whose access mode, name and parameter type are read through IParameter. No
 * value property is declared on this class, and every call goes to the native object.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, Guid("6C2057B8-1F0C-4D17-A113-8223D3BC6A71"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterEndpointTypeEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class ParameterEndpointTypeClass : IParameterEndpointType, ParameterEndpointType, IParameterEndpointTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Shadows Object.GetType with an enParameterType result. Cast to object when the
        /// System.Type is wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
    }
}
