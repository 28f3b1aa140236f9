// Added: the deviations of one branch of a holder calibration, written from its callers.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [CollectionDataContract]
    public class TiltAngleDeviationList : List<ITiltAngleDeviation>
    {
    }
}
