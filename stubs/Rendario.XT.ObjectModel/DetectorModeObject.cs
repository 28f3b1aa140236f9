// Stands in for a detector mode of the xT server's view server: the mode and the detectors that run in it, the first
// of them active. It is also the list of its detectors.
using System.Collections;
using System.Collections.Generic;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class DetectorModeObject : DetectorMode, IDetectors2
    {
        private readonly List<IDetector> detectors;

        public DetectorModeObject(enDetectorMode mode, params IDetector[] detectors)
        {
            DetectorMode = mode;
            this.detectors = new List<IDetector>(detectors);
        }

        public enDetectorMode DetectorMode { get; }

        public IDetector ActiveDetector => detectors[0];

        public IDetectors2 Detectors => this;

        public IDetector this[int index] => detectors[index];

        public void GetPathForDetector(IDetector Detector, out string Path)
        {
            Path = "Instrument.Detectors." + Detector.Type;
        }

        public int Count()
        {
            return detectors.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return detectors.GetEnumerator();
        }
    }
}
