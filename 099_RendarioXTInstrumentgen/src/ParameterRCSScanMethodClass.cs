/*
 * Wraps a COM parameter holding an enParameterRCSScanMethod. Value forwards both get and set to
 * the native object, and GetAccess, GetName and GetType come from IParameter. The coclass is
 * activated from the GUID on construction.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("9F44E25E-BAF1-400C-8DD7-124C3FDC5205"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterRCSScanMethodEvents\0\0")]
    public class ParameterRCSScanMethodClass : IParameterRCSScanMethod, ParameterRCSScanMethod, IParameterRCSScanMethodEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Returns enParameterType and hides Object.GetType for variables typed as this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterRCSScanMethod Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
