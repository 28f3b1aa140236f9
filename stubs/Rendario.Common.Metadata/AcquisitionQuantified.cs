// Stand-in for AcquisitionQuantified of the outside Rendario.Common.Metadata library: when and with which column an image was taken.
using System;

namespace Rendario.Common.Metadata
{
    public class AcquisitionQuantified
    {
        public AcquisitionQuantified()
        {
        }

        public AcquisitionQuantified(DateTime acquisitionDatetime)
        {
            AcquisitionDatetime = acquisitionDatetime;
        }

        public DateTime AcquisitionDatetime { get; set; }

        public string ColumnType { get; set; }

        public BeamType? BeamType { get; set; }

        public SourceType? SourceType { get; set; }
    }
}
