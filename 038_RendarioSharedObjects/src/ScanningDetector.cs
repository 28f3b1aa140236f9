using System;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The scanning detector that took an image.
    /// </summary>
    [Serializable]
    public class ScanningDetector
    {
        public string Name { get; set; }

        public ScanningDetectorType DetectorType { get; set; }

        public double? Gain { get; set; }

        public double? Offset { get; set; }
    }
}
