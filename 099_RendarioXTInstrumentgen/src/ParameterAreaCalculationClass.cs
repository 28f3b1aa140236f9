/*
 * Wraps a COM parameter object. Creating the class activates the coclass by its GUID, and
 * GetAccess, GetName and GetType are forwarded to the native object through IParameter. No value
 * member is declared on this class.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    /// <summary>
    /// ComSourceInterfaces names the outgoing events interface, and the double null ends that
    /// null-separated list.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterAreaCalculationEvents\0\0"), Guid("D156494A-7BC5-4B04-B51B-2B92418E0323")]
    public class ParameterAreaCalculationClass : IParameterAreaCalculation, ParameterAreaCalculation, IParameterAreaCalculationEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. On a variable typed as this class it returns enParameterType, but
        /// through an object reference the System.Type getter runs instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
    }
}
