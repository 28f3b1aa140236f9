// Added: the holder calibration that is saved to and loaded from its XML file, written from its callers.
using System.Runtime.Serialization;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [DataContract]
    public class HolderCalibration : IHolderCalibration
    {
        [DataMember]
        public IHolderCalibrationSettings HolderCalibrationSettings { get; set; }

        [DataMember]
        public ListOfTiltAngleDeviationDictionary ListOfTiltAngleDeviation { get; set; } = new ListOfTiltAngleDeviationDictionary();

        [DataMember]
        public HolderCalibrationDescription HolderCalibrationDescription { get; set; }

        [DataMember]
        public double OptimizedPosition { get; set; }

        [DataMember]
        public IMagnification Magnification { get; set; }

        [DataMember]
        public StagePosition StagePositionAtStartAngle { get; set; }
    }
}
