// Added: orders the deviations of each branch of a holder calibration by tilt angle before it is saved, written from its
// callers (the holder calibration serializer).
using System.Linq;
using Applications.Tomography.Datamodel.HolderCalibration;

namespace Applications.Tomography.Datamodel.Serialization
{
    public class TiltAngleSorter
    {
        public ListOfTiltAngleDeviationDictionary Sort(ListOfTiltAngleDeviationDictionary deviations)
        {
            var sorted = new ListOfTiltAngleDeviationDictionary();
            foreach (var branch in deviations.OrderBy(x => x.Key))
            {
                var list = new TiltAngleDeviationList();
                list.AddRange(branch.Value.OrderBy(x => x.TiltAngleInRadians));
                sorted.Add(branch.Key, list);
            }
            return sorted;
        }
    }
}
