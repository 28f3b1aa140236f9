/*
 * Wraps a COM parameter that this class exposes only through IParameter: access mode, name and
 * parameter type. Each call is forwarded to the native object, which is created from the class
 * GUID.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("EC0CB32B-6433-45A0-926B-823A6F87C06B"), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterEndpointAlgorithmTypeEvents\0\0")]
    public class ParameterEndpointAlgorithmTypeClass : IParameterEndpointAlgorithmType, ParameterEndpointAlgorithmType, IParameterEndpointAlgorithmTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Returns enParameterType and hides Object.GetType whenever the variable's static type is
        /// this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
    }
}
