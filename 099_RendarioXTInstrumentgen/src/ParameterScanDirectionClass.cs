/*
 * Wraps a COM parameter whose value is an enParameterScanDirection. Value reads and writes it on
 * the native object, while GetAccess, GetName and GetType describe the parameter through
 * IParameter.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Rendario.XT.Common.gen;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterScanDirectionEvents\0\0"), Guid("401F5115-B5A2-4952-826B-E8E6B46B3922"), ClassInterface(ClassInterfaceType.None)]
    public class ParameterScanDirectionClass : IParameterScanDirection, ParameterScanDirection, IParameterScanDirectionEvents_Event, IParameter
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enAccessType GetAccess();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        /// <summary>
        /// Hides Object.GetType. A variable typed as this class gets enParameterType, and an object
        /// reference gets System.Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enParameterType GetType();
        public virtual extern enParameterScanDirection Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
