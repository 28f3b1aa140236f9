// Added: how and when a holder calibration was made, written from its callers.
using System;
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [DataContract]
    public class HolderCalibrationDescription
    {
        [DataMember]
        public ImagingType ImagingType { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Owner { get; set; }
    }
}
