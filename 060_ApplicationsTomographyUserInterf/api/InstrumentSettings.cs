// Added: the operating mode of the instrument as the batch positions data grids ask it, written from their callers.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Utilities
{
    /// <summary>
    /// Reads the column's operating mode from the instrument that OmpFactory hands out.
    /// </summary>
    public sealed class InstrumentSettings : IInstrumentSettings
    {
        public static InstrumentSettings Instance { get; } = new InstrumentSettings();

        public bool IsInstrumentInTemMode() => OmpFactory.Instrument.Column.Mode.ColumnOperatingMode == ColumnOperatingMode.TEM;

        public bool IsInstrumentInStemMode() => OmpFactory.Instrument.Column.Mode.ColumnOperatingMode == ColumnOperatingMode.STEM;
    }
}
