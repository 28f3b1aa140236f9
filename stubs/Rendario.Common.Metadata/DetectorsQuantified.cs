// Stand-in for DetectorsQuantified of the outside Rendario.Common.Metadata library: the detectors of an acquisition, in order.
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Common.Metadata
{
    public class DetectorsQuantified : List<DetectorQuantified>
    {
        /// <summary>
        /// The first scanning detector in the list, or null when there is none.
        /// </summary>
        public ScanningDetectorQuantified GetFirstScanningDetector()
        {
            return this.OfType<ScanningDetectorQuantified>().FirstOrDefault();
        }
    }
}
