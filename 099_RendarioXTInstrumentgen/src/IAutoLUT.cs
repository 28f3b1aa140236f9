/*
 * Dual COM interface for reading or switching the system lookup table on or off and for asking the
 * server to recalculate it.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType((short) 4160), Guid("94B833FF-5713-424D-A43B-810275BE0191"), ComImport]
    public interface IAutoLUT
    {
        /// <summary>
        /// The property is typed int, not bool, and its getter and setter share DispId 1, so
        /// late-bound callers reach both through one ID.
        /// </summary>
        [DispId(1)]
        int SystemLutEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void RecalculateSystemLut();
    }
}
