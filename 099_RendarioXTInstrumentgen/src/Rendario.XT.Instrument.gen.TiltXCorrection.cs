/*
 * Declares the creatable tilt X correction COM interface with events, and a struct that pairs a
 * tilt value with an X offset.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(ITiltXCorrectionEvents), typeof(ITiltXCorrectionEvents_EventProvider)), CoClass(typeof(TiltXCorrectionClass)), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("d8297ddf-ca9a-4b73-a27c-471885264dda")]
    public interface TiltXCorrection : ITiltXCorrection, ITiltXCorrectionEvents_Event
    {
    }
    /// <summary>
    /// Two doubles are laid out in declared order, 16 bytes in all; reordering the fields breaks
    /// the COM layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8), Guid("48522D8C-4951-45CE-9C37-732DF9E6213D")]
    public struct TiltXCorrectionOffset
    {
        public double TiltValue;
        public double XOffset;
    }
}
