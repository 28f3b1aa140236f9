// Stand-in for InstrumentQuantified of the outside Rendario.Common.Metadata library: the instrument an image was taken on.
namespace Rendario.Common.Metadata
{
    public class InstrumentQuantified
    {
        public InstrumentQuantified()
        {
        }

        public InstrumentQuantified(string manufacturer, string instrumentModel, string computerName)
        {
            Manufacturer = manufacturer;
            InstrumentModel = instrumentModel;
            ComputerName = computerName;
        }

        public string Manufacturer { get; set; }

        public string InstrumentModel { get; set; }

        public string ComputerName { get; set; }

        public string InstrumentClass { get; set; }

        public string InstrumentID { get; set; }

        public string AcquisitionServer { get; set; }

        public string AcquisitionServerVersion { get; set; }

        public string ControlSoftware { get; set; }

        public string ControlSoftwareVersion { get; set; }
    }
}
