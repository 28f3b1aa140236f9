// Added: the stage positions that the continuous tilt measures while it tilts, each kept with the Stopwatch timestamp at
// which it was added, written from its callers.
using System.Collections.Generic;
using System.Diagnostics;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.LinearSpline
{
    public class TimeStagePositionValueSpline : ITimeValueSpline<StagePosition>
    {
        private readonly List<KeyValuePair<long, StagePosition>> _values = new List<KeyValuePair<long, StagePosition>>();

        public void AddValue(StagePosition value)
        {
            lock (_values)
            {
                _values.Add(new KeyValuePair<long, StagePosition>(Stopwatch.GetTimestamp(), value));
            }
        }
    }
}
