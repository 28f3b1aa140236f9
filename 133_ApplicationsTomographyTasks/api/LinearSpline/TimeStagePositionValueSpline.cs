// Added: the stage positions that the continuous tilt measures while it tilts, each kept with the Stopwatch timestamp at
// which it was added, written from its callers.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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

        /// <summary>
        /// The mean of the positions added between the two timestamps; where none was added then, the position that was
        /// last added before the end (the first one when none was).
        /// </summary>
        public StagePosition GetAverage(long fromTimestamp, long toTimestamp)
        {
            lock (_values)
            {
                var inRange = _values.Where(v => v.Key >= fromTimestamp && v.Key <= toTimestamp).Select(v => v.Value).ToList();
                if (inRange.Count == 0)
                {
                    var before = _values.Where(v => v.Key <= toTimestamp).ToList();
                    return before.Count > 0 ? before[before.Count - 1].Value : _values.FirstOrDefault().Value;
                }

                return new StagePosition(inRange.Average(p => p.X), inRange.Average(p => p.Y), inRange.Average(p => p.Z), inRange.Average(p => p.A), inRange.Average(p => p.B));
            }
        }
    }
}
