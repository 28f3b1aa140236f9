// Stands in for the instrument info of the xT server's object model: the system, chamber, stage and server version
// that the server was configured with; each is empty until it is set.
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class InstrumentInfoObject : IInstrumentInfo
    {
        public string SystemType { get; set; } = string.Empty;

        public string ChamberType { get; set; } = string.Empty;

        public string DNumber { get; set; } = string.Empty;

        public string StageType { get; set; } = string.Empty;

        public string InstrumentServerVersion { get; set; } = string.Empty;

        public string BuildNumber { get; set; } = string.Empty;

        public string BuildDate { get; set; } = string.Empty;

        public string MachineClassification { get; set; } = string.Empty;

        public string ScanningDevice { get; set; } = string.Empty;

        public string IonCondensorOptics { get; set; } = string.Empty;

        public string ElectronFinalLens { get; set; } = string.Empty;
        public string IonFinalLens { get; set; } = string.Empty;
    }
}
