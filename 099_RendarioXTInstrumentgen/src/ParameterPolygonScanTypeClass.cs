/*
 * Wraps a COM parameter holding an enParameterPolygonScanType. Value reads and writes it on the
 * native side, and the IParameter members give the parameter's access mode, name and
 * enParameterType, so callers can treat it through IParameter alone.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterPolygonScanTypeEvents\0\0"), Guid("9B11041B-B310-41B9-B131-9A10F03785E5")]
    public class ParameterPolygonScanTypeClass : IParameterPolygonScanType, ParameterPolygonScanType, IParameterPolygonScanTypeEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. Through an object reference, the runtime's System.Type getter is
        /// used instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterPolygonScanType Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
