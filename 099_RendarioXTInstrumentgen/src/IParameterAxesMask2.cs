/*
 * Dual COM interface over an integer axes mask. GetValue and SetValue read and write the whole
 * value, GetMask returns a separate integer, and GetAxesValue tests one enAxisMaskType axis.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("73DCDE74-A664-4DE2-AE67-0D69435D8D64")]
    [TypeLibType(4160)]
    public interface IParameterAxesMask2
    {
        /// <summary>
        /// The four DispIds are consecutive and must stay in step with the server's table.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetValue();

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int Value);

        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMask();

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAxesValue([In] enAxisMaskType Axis);
    }
}
