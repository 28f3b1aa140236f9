/*
 * Vtable-only COM interface for reading and writing a width, height and depth resolution and a
 * dwell time.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    [ComImport]
    [Guid("F8958927-AE32-439F-B267-EB72832A98ED")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ICrossoverScanSettings
    {
        /// <summary>
        /// IUnknown-based with no DispIds, so slot order is the contract; results come back through
        /// out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResolution(out int Width, out int Height, out int Depth);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetResolution([In] int Width, [In] int Height, [In] int Depth);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDwell(out double DwellTime);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDwell([In] double DwellTime);
    }
}
