/*
 * Wraps a COM parameter whose value is an enParameterCircularScanType. Value gets and sets that
 * enum on the native object, and GetAccess, GetName and GetType describe the parameter through
 * IParameter.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterCircularScanTypeEvents\0\0"), Guid("5F90EC60-2E7B-4670-90BD-E81151DF1036"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ParameterCircularScanTypeClass : IParameterCircularScanType, ParameterCircularScanType, IParameterCircularScanTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        /// <summary>
        /// Each get and each set is its own native call, so two reads can differ if the native
        /// value changes between them.
        /// </summary>
        public virtual extern enParameterCircularScanType Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
