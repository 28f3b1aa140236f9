/*
 * Wraps a COM parameter whose value is an enParameterRectangularScanDirection. Value reads and
 * writes it through the native object, and the IParameter members report access mode, name and
 * parameter type. Constructing the class creates the coclass named by the GUID.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B478BDA7-B051-4379-9500-F68AE9F2F492"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterRectangularScanDirectionEvents\0\0")]
    public class ParameterRectangularScanDirectionClass : IParameterRectangularScanDirection, ParameterRectangularScanDirection, IParameterRectangularScanDirectionEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. Cast to object first when the System.Type is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterRectangularScanDirection Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
