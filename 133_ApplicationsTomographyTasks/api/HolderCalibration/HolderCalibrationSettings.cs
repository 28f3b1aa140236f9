// Added: the tilt scheme that a holder calibration was made with and the files it was saved to, written from its callers.
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [DataContract]
    public class HolderCalibrationSettings : IHolderCalibrationSettings
    {
        [DataMember]
        public AcquisitionSchemeType AcquisitionSchemeType { get; set; }

        [DataMember]
        public double StartAngleInRadians { get; set; }

        [DataMember]
        public int DoseSymmetricGroups { get; set; }

        /// <summary>In degrees.</summary>
        [DataMember]
        public double TiltStep { get; set; }

        [DataMember]
        public string FileDirectory { get; set; }

        [DataMember]
        public string DataFileName { get; set; }

        [DataMember]
        public string ImageFileName { get; set; }

        [DataMember]
        public string HolderName { get; set; }
    }
}
