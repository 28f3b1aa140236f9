/*
 * Wraps a COM axes-mask parameter that holds an int. GetValue and SetValue read and write that
 * int, GetMask returns a separate int mask, and GetAxesValue answers with a bool for one
 * enAxisMaskType axis. Each call goes straight to the native object.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unlike the other parameter classes in this namespace, it sets no FCanCreate flag and does
    /// not implement IParameter, so it offers no GetName, GetAccess or GetType.
    /// </summary>
    [ComImport, ComSourceInterfaces("Rendario.XT.Instrument.gen.IParameterAxesMask2Events\0\0"), Guid("C07E18FD-3A3B-4498-88BE-3EAE6FA41E7D"), ClassInterface(ClassInterfaceType.None)]
    public class ParameterAxesMask2Class : IParameterAxesMask2, ParameterAxesMask2, IParameterAxesMask2Events_Event
    {
        /// <summary>
        /// The DispIds run consecutively from GetValue to GetAxesValue and tie each member to a
        /// fixed dispatch id for late-bound callers.
        /// </summary>
        [DispId(0x60020000)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetValue();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020001)]
        public virtual extern void SetValue([In] int Value);
        [DispId(0x60020002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetMask();
        [DispId(0x60020003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetAxesValue([In] enAxisMaskType Axis);
    }
}
