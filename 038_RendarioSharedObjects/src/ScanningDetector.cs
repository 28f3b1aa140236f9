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
    }
}
