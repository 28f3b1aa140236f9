// Added: the deviations of a holder calibration by branch of its tilt scheme, written from its callers.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Applications.Tomography.Datamodel.HolderCalibration
{
    [CollectionDataContract]
    public class ListOfTiltAngleDeviationDictionary : Dictionary<int, TiltAngleDeviationList>
    {
    }
}
