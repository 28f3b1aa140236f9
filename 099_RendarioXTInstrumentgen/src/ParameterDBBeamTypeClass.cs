/*
 * Wraps a COM parameter holding an enDBBeamType. Value reads and writes the native setting
 * directly, and the IParameter members give the parameter's access mode, name and enParameterType.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterDBBeamTypeEvents\0\0"), Guid("61878F79-C76B-429F-A06E-59E025462AC8"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ParameterDBBeamTypeClass : IParameterDBBeamType, ParameterDBBeamType, IParameterDBBeamTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// This GetType returns enParameterType and hides Object.GetType. Code that needs the
        /// System.Type must call it through an object reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enDBBeamType Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
