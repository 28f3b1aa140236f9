using System;
using System.Drawing;

namespace Rendario.SharedObjects
{
    /// <summary>
    /// The scan settings of a STEM acquisition.
    /// </summary>
    [Serializable]
    public class ScanSettings
    {
        public Size Resolution { get; set; }
    }
}
