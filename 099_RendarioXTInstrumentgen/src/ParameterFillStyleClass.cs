/*
 * Wraps a COM parameter holding an enParameterFillStyle. Value reads and writes it on the native
 * object, and GetAccess, GetName and GetType describe the parameter through IParameter, so generic
 * code can handle it next to the other parameter classes.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("A9D0167E-209D-4C9D-B16B-A631E1E3D695"), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterFillStyleEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ParameterFillStyleClass : IParameterFillStyle, ParameterFillStyle, IParameterFillStyleEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. A variable typed as this class gets enParameterType back, not a
        /// System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterFillStyle Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
