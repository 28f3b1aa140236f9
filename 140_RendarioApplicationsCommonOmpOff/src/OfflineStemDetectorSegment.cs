/*
 * Holds a named segment's gain and offset as plain values. Both default to 0, and unlike the
 * detector base, no range check is made on assignment.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class OfflineStemDetectorSegment : IStemDetectorSegment
    {
        public OfflineStemDetectorSegment(string name, double gain = 0, double offset = 0)
        {
            Name = name;
            Gain = gain;
            Offset = offset;
        }

        public string Name { get; }

        public double Gain { get; set;  }

        public double Offset { get; set; }
    }
}
