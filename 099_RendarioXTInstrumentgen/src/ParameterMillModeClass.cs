/*
 * Wraps a COM parameter whose value is an enParameterMillMode. Value gets and sets it through the
 * native object, and the IParameter members report access mode, name and parameter type. Creating
 * the class activates the coclass by its GUID.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterMillModeEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("390FAFB5-3C0A-4557-8384-220254E86FA5")]
    public class ParameterMillModeClass : IParameterMillMode, ParameterMillMode, IParameterMillModeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        /// <summary>
        /// Every access is a separate native call, and nothing is stored on the managed side.
        /// </summary>
        public virtual extern enParameterMillMode Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
