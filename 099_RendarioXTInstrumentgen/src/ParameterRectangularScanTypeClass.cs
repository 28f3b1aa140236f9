/*
 * Wraps a COM parameter holding an enParameterRectangularScanType. Value gets and sets it on the
 * native object, and the IParameter members describe access mode, name and parameter type, so code
 * can handle it through IParameter alone.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterRectangularScanTypeEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("172A6B4F-0283-4C12-B37A-6998DE2C4D25")]
    public class ParameterRectangularScanTypeClass : IParameterRectangularScanType, ParameterRectangularScanType, IParameterRectangularScanTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        /// <summary>
        /// Both accessors call the native object each time, so a read right after a write shows
        /// whatever the native side now holds.
        /// </summary>
        public virtual extern enParameterRectangularScanType Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
