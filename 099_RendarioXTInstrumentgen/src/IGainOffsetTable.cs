/*
 * Converts between contrast and brightness percentages and gain and offset values in both
 * directions. It also reports the gain and offset limits and gives a contrast and brightness pair
 * for a spot size and high voltage in kV. Every result comes back through out parameters.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IUnknown-only, so there is no late binding and no DispId; calls go through the vtable, and
    /// the order of the members must match the COM definition.
    /// </summary>
    [Guid("56A54854-EACD-41A1-8865-AD9D726CD431")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(256)]
    [ComImport]
    public interface IGainOffsetTable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ForwardLookup([In] double ContrastPercentage, [In] double BrightnessPercentage, out double Gain, out double Offset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReverseLookup([In] double Gain, [In] double Offset, out double ContrastPercentage, out double BrightnessPercentage);
        /// <summary>
        /// All four limits are returned together in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLimits(out double GainMin, out double GainMax, out double OffsetMin, out double OffsetMax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PathologicalRecoveryTableLookup([In] double SpotSize, [In] double HighVoltageInKv, out double ContrastPercentage, out double BrightnessPercentage);
    }
}
