/*
 * Wraps a COM parameter holding an enParameterCircularScanDirection. Value reads and writes it on
 * the native object, and the IParameter members report its access mode, name and parameter type.
 * Constructing the class activates the coclass by GUID, and nothing is cached on the managed side.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterCircularScanDirectionEvents\0\0"), Guid("0719B5A4-A5DA-4222-85FB-75CE70E9FC1F"), ClassInterface(ClassInterfaceType.None)]
    public class ParameterCircularScanDirectionClass : IParameterCircularScanDirection, ParameterCircularScanDirection, IParameterCircularScanDirectionEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. Cast the instance to object to get its System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterCircularScanDirection Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
