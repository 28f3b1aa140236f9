/*
 * Extends the float control item with logical and physical limit queries and a NoDegauss setter
 * beside SetTargetValue. Each setter takes an optional call type that defaults to enum value 0.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("0756AD6C-A135-4380-A3BD-AF9F1F5F57BA")]
    [TypeLibType(4160)]
    [DefaultMember("Value")]
    public interface INoDegaussControlItemFloat : IControlItemFloat
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValue([In] double Value, [In] enCallType enCallType = 0);

        /// <summary>
        /// Returns the minimum and maximum through out parameters. Logical limits use DispId 6 and
        /// physical limits use DispId 7, so these values must stay as they are.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLogicalLimits(out double Minimum, out double Maximum);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPhysicalLimits(out double Minimum, out double Maximum);

        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTargetValueNoDegauss([In] double Value, [In] enCallType enCallType = 0);
    }
}
