// Added: the operating mode of the instrument that OmpFactory holds, as the tasks ask it.
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Utilities
{
    public class InstrumentSettings : IInstrumentSettings
    {
        public static InstrumentSettings Instance { get; } = new InstrumentSettings();

        public bool IsInstrumentInTemMode() => OmpFactory.Instrument.Column.Mode.ColumnOperatingMode == ColumnOperatingMode.TEM;

        public bool IsInstrumentInStemMode() => OmpFactory.Instrument.Column.Mode.ColumnOperatingMode == ColumnOperatingMode.STEM;
    }
}
